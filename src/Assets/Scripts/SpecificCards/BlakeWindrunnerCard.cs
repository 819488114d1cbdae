//Blake Windrunner
public class BlakeWindrunnerCard : SpecificCard
{
	public BlakeWindrunnerCard()
	{
	}

	/// <summary>
	/// Only Init is overridden, so this card is defined purely by these stats: a two-cost ally with
	/// 3 attack and 1 health.
	/// </summary>
	public override void Init ()
	{
		parent.cardName = "Blake Windrunner";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 3;
		parent.maxHealth = 1;
	}
}
