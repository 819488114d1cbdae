/*
 * Priest and hunter armor whose only rule adds 2 to the health value of each Ally card on the same
 * side as this item, and 0 for enemy cards or cards that are not allies.
 */
using UnityEngine;

public class BreastplateOfVitalityCard : SpecificCard {
	
	public BreastplateOfVitalityCard () : base() {
		
	}
	
	public override void Init () {
		parent.cardName = "Breastplate of Vitality";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Priest|UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.defense = 1;
		parent.durability = 3;
	}
	
	public override int GetHealthValueChange(QuasaRelCard card) {
		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}
		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		return 2;
	}
}
