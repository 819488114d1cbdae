/*
 * Defines a single-target fire spell that hits any enemy, ally or hero, for 4. It swings the
 * camera to the whole board, plays the effect, applies fire damage and moves the card to the
 * graveyard. It is castable only when some enemy target exists.
 */
using System.Collections.Generic;

// Fireball - 71
// Common Ability - spell
// Cast Cost: 3
// Damage target enemy ally or hero for 4. 
public class FireballCard : SpecificCard {
	public FireballCard(){}
	
	public override void Init(){
		parent.cardName = "Fireball";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}
	
	public override int NumberOfTargets(){ return 1; }
	
	public override bool CanCast(){
		if(GetTargets().Count > 0){ return true; }
		return false;
	}
	
	public override List<QuasaRelCard> GetTargets(){
		return GetTargets_AllEnemies();
	}
	
	public override void OnCast(){
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		bool top = false;
		// The effect gets a flag that is true only when side 1 is casting.
		if(GameModel.CurSide() == 1){ top = true; }
		DoEffect("sfx/FireBalls", targets[0], 7, null, top);
		targets[0].Damage(4, 5, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
		
		MoveCastCardToGraveyard();
	}

	public override QuasaRelCard AI_PickBestTarget(){
		return BestTargetForDamage(GetTargets(), 4);
	}
}
