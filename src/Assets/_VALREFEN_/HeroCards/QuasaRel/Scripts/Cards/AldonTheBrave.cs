/*
 * Defines a 3-cost ally whose passive adds 1 attack to friendly ally cards, but only during its
 * owner's turn and only while its passive abilities are usable.
 */
using UnityEngine;

public class AldonTheBrave : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Aldon the Brave";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}

	public override int GetAttackValueChange(QuasaRelCard card)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) return 0;

		// same player's turn
		if (GameModel.CurSide() != parent.ownerSide) return 0;

		// friendly allies
		if (card.cardType != CardTypeEnum.Ally) return 0;
		if (card.ownerSide != parent.ownerSide) return 0;

		// Aldon itself passes every check above, so it gets the bonus too: on its owner's turn its
		// 2 attack reads as 3.
		return 1;
	}
}
