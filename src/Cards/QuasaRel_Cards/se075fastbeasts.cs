/*
 * Defines a spell that sets one enemy on fire, skipping enemies already burning. The filtered list
 * drives CanCast and the AI pick. The burn is applied in the animation callback, with this card's
 * hero as the source, followed by the move to the graveyard.
 */
using System.Collections.Generic;

// EngulfingFlames - 075
// Common Ability - spell
// Cast Cost: 4
// Set target enemy that is not already burning on fire.
public class EngulfingFlamesCard : SpecificCard {
	public EngulfingFlamesCard(){}
	
	public override void Init(){
		parent.cardName = "Engulfing Flames";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}
	
	public override int NumberOfTargets(){ return 1; }
	
	public override List<QuasaRelCard> GetTargets(){
		List<QuasaRelCard> targets = GetTargets_AllEnemies();
		for(int i = 0; i < targets.Count; i++){
			if(targets[i].isOnFire){
				targets.Remove(targets[i]);// Can't target a burning target.
				// Stepping back keeps the index on the element that moved into the removed slot,
				// so consecutive burning enemies are all dropped.
				i--;
			}
		}
		
		return targets;
	}

	public override void OnCast(){
		DoEffect("sfx/FlameMage", targets[0], 3, new Gameplay.CallbackFunction(AnimationDone));
	}
	
	public void AnimationDone(){
		targets[0].SetOnFire(GameModel.GetHero(parent));
		MoveCastCardToGraveyard();
	}
	
	public override bool CanCast(){
		return GetTargets().Count > 0;
	}
	public override QuasaRelCard AI_PickBestTarget(){
		return BestTargetForDamage(GetTargets(), 1);
	}
}
