/*
 * Defines a warrior artifact that lowers by one the summoning cost of its owner's armor and weapon
 * cards.
 */
using UnityEngine;

public class SmithShop : SpecificCard {

	public SmithShop () {}

	public override void Init () {
		parent.cardName = "Smith Shop";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
	}

	public override bool CanCast() {
		return CanCastOnlyOneItem();
	}

	public override void OnCast() {
		GameModel.AddItem(parent);
	}

	public override int GetSummoningCostIncrease(QuasaRelCard card) {
		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}
		if (card.cardSubType != CardSubTypeEnum.Armor &&
			card.cardSubType != CardSubTypeEnum.Weapon) {
			return 0;
		}
		// A negative increase is a discount of one; the opponent's cards and other subtypes get 0.
		return -1;
	}
}
