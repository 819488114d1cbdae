/*
 * Defines a spell that deals 3 electric damage to up to two different enemies. It needs only one
 * valid target to be castable. On cast it walks every collected target, plays lightning on each
 * and damages it, then clears the target list before moving to the graveyard.
 */
using System.Collections.Generic;

// LightningStrike - 74
// Common Ability - spell
// Cast Cost: 4
// Target 2 different enemies; Those enemies get 3 damage. 
public class LightningStrikeCard : SpecificCard {
	public LightningStrikeCard(){}
	
	public override void Init(){
		parent.cardName = "Lightning Strike";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}
	
	public override bool CanCast(){
		if(GetTargets().Count > 0){ return true; }
		return false;
	}
	
	public override List<QuasaRelCard> GetTargets(){
		return GetTargets_DifferentEnemies();
	}
	
	public override int NumberOfTargets(){ return 2; }

	public override void OnCast(){
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		// Loops over however many targets were collected, so with a single target only that one is
		// hit.
		for(int i = 0; i < targets.Count; i++){
			DoEffect("sfx/Lightning", targets[i], 3.5f);
			targets[i].Damage(3, 1.5f, GameModel.GetHero(), false, false, AttackTypeEnum.Electric);
		}
		
		targets.Clear();
		
		MoveCastCardToGraveyard();
	}
	
	public override QuasaRelCard AI_PickBestTarget(){
		return BestTargetForDamage(GetTargets(), 3);
	}
}
