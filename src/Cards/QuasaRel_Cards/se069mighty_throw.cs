/*
 * Defines a one-target spell that deals 3 damage to an enemy ally, then sends itself to the
 * graveyard and blocks input. The AI picks its target by scoring for the same 3 damage.
 */
using System.Collections.Generic;

// ShieldBash - 69
// Common Ability - spell
// Cast Cost: 3
// Target enemy ally gets dealt 3 damage. 
public class ShieldBashCard : SpecificCard {
	public ShieldBashCard(){}
	
	public override void Init(){
		parent.cardName = "Shield Bash";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}
	
	public override int NumberOfTargets(){ return 1; }
	public override List<QuasaRelCard> GetTargets(){
		return GetTargets_EnemyAllies();
	}
	
	public override void OnCast(){
		targets[0].Damage(3, 1, GameModel.GetHero());
		
		MoveCastCardToGraveyard();
		
		BlockInput(3);
	}

	public override QuasaRelCard AI_PickBestTarget(){
		return BestTargetForDamage(GetTargets(), 3);
	}
}
