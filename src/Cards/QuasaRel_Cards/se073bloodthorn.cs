/*
 * Defines a spell that poisons one enemy not already poisoned. The filtered target list feeds both
 * CanCast and the AI pick, and the poison itself is applied from the animation callback, with this
 * card's hero as its source.
 */
using System.Collections.Generic;

// PoisonGas - 73
// Common Ability - spell
// Cast Cost: 4
// Poison target enemy that is not already poisoned. 
public class PoisonGasCard : SpecificCard {
	public PoisonGasCard(){}
	
	public override void Init(){
		parent.cardName = "Poison Gas";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}
	
	public override int NumberOfTargets(){ return 1; }
	
	public override List<QuasaRelCard> GetTargets(){
		List<QuasaRelCard> targets = GetTargets_AllEnemies();
		for(int i = 0; i < targets.Count; i++){
			if(targets[i].isPoisoned){
				targets.Remove(targets[i]);// Can't target a poisoned target.
				// Stepping back rechecks the slot a removal shifts into: with poisoned A, poisoned
				// B and then C, A goes, B moves to index 0 and is checked and removed, and C
				// stays.
				i--;
			}
		}
		
		return targets;
	}
	
	public override void OnCast(){
		DoEffect("sfx/PoisonGasMage", targets[0], 2, new Gameplay.CallbackFunction(OnAnimationDone));
	}
	
	public void OnAnimationDone(){
		targets[0].Poison(GameModel.GetHero(parent));
		MoveCastCardToGraveyard();
	}
	
	public override bool CanCast(){
		return GetTargets().Count > 0;
	}
	
	public override QuasaRelCard AI_PickBestTarget(){
		// Ranks targets as if dealing 1 damage.
		return BestTargetForDamage(GetTargets(), 1);
	}
}
