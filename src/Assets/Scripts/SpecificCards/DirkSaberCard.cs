//Dirk Saber
public class DirkSaberCard : SpecificCard
{
	public DirkSaberCard()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Dirk Saber";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 2;
		// Plain assignment sets keywords to exactly Ambush, replacing any flags the parent held
		// before Init ran.
		parent.keywords = KeywordAbilities.Ambush;
	}
}
