//Kristoffer Wyld
public class KristofferWyldCard : SpecificCard
{
	public KristofferWyldCard()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Kristoffer Wyld";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 1;
		parent.attack = 1;
		parent.maxHealth = 1;
		// The |= adds Haste on top of any keyword flags already set, unlike the plain assignments
		// other cards use.
		parent.keywords |= KeywordAbilities.Haste;
	}
}
