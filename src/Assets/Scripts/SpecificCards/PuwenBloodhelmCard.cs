//Puwen Bloodhelm
public class PuwenBloodhelmCard : SpecificCard
{
	public PuwenBloodhelmCard()
	{
	}

	/// <summary>
	/// Only Init is overridden; the card is just a two-cost ally with 2 attack and 3 health.
	/// </summary>
	public override void Init ()
	{
		parent.cardName = "Puwen Bloodhelm";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 3;
	}
}
