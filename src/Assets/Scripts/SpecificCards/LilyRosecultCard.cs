//Lily Rosecult
public class LilyRosecultCard : SpecificCard
{
	public LilyRosecultCard()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Lily Rosecult";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 4;
	}

	public override void OnSummoned (QuasaRelCard obj)
	{
		//summonedAlready only becomes true after the turn, so we can check it for our case here
		if (parent.summonedAlready)
			return;
		if (obj != parent) //not ourself
			return;
		if (!GameModel.CheckCanUsePassiveAbilities (parent))
			return;
		int childcount = GameModel.GraveyardCount ();
		for (int j = childcount - 1; j >= 0; j--)
		{
			var curCard = GameModel.GetGraveyard (j);
			if (curCard.cardType == CardTypeEnum.Item && curCard.CanBeTargetedBy(parent))
			{
				GameModel.RemoveGraveyard (curCard, true);
				GameModel.AddHand (curCard);
				break;
			}
		}
	}
}
