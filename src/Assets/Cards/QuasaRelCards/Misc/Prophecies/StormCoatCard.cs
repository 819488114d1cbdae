/*
 * Hunter and elemental armor: CheckCanSupportAbilitiesPreventAttack answers true for cards on the
 * other side and false for cards on this item's own side.
 */
using UnityEngine;

public class StormCoatCard : SpecificCard {
	
	public StormCoatCard () : base() {
		
	}
	
	public override void Init () {
		parent.cardName = "Storm Coat";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Hunter|UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 3;
		parent.defense = 1;
		parent.durability = 3;
	}
	
	public override bool CheckCanSupportAbilitiesPreventAttack(QuasaRelCard check) {
		if (check.ownerSide != parent.ownerSide) {
			return true;
		}
		return false;
	}
}
