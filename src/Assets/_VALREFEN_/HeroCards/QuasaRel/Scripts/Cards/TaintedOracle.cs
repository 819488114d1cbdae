/*
 * Defines an ally that makes its owner draw two cards when it is destroyed, as long as its passive
 * abilities are usable.
 */
using UnityEngine;

public class TaintedOracle : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Tainted Oracle";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 2;
	}

	public override void OnDestroyed(QuasaRelCard card)
	{
		// OnDestroyed is called for other cards as well, so the effect is limited to this card's
		// own destruction.
		if (card != parent) return;

		if (!GameModel.CheckCanUsePassiveAbilities(parent)) return;

		// draw 2 cards
		GameModel.Draw(parent.ownerSide);
		GameModel.Draw(parent.ownerSide);
	}
}
