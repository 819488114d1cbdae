/*
 * Defines a spell that freezes one enemy ally. Casting only starts the effect; the freeze and the
 * move to the graveyard happen in the animation callback, so targets[0] must still hold the chosen
 * ally when the animation ends.
 */
using System.Collections.Generic;

// FreezingGrip - 72
// Common Ability - spell
// Cast Cost: 3
// Target enemy ally does not ready or defend next turn. 
public class FreezingGripCard : SpecificCard {
	int turnCountdown = 0;
	public FreezingGripCard(){}
	
	public override void Init(){
		parent.cardName = "Freezing Grip";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}
	
	public override int NumberOfTargets(){ return 1; }
	
	public override List<QuasaRelCard> GetTargets(){
		return GetTargets_EnemyAllies();
	}

	public override void OnCast(){
		DoEffect("sfx/FreezeMage", targets[0], 2, new Gameplay.CallbackFunction(AnimationDone));
	}
	
	public void AnimationDone(){
		targets[0].Freeze(3);
		MoveCastCardToGraveyard();
	}
	public override QuasaRelCard AI_PickBestTarget(){
		// Targets are ranked with the general disable scoring rather than damage scoring.
		return BestTargetToDisable(GetTargets());
	}
}
