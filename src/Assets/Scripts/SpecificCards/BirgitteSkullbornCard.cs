//Birgitte Skullborn
public class BirgitteSkullbornCard : SpecificCard
{
	public BirgitteSkullbornCard()
	{
	}

	/// <summary>
	/// Init sets the parent card's fixed stats: a one-cost ally with zero attack and two health
	/// that carries the Protector keyword.
	/// </summary>
	public override void Init ()
	{
		parent.cardName = "Birgitte Skullborn";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 1;
		parent.attack = 0;
		parent.maxHealth = 2;
		parent.keywords = KeywordAbilities.Protector;
	}
}
