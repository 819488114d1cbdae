//Erika Shadowhunter
public class ErikaShadowhunterCard : SpecificCard
{
	public ErikaShadowhunterCard()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Erika Shadowhunter";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 4;
		parent.maxHealth = 3;
	}

	/// <summary>
	/// Returns true only when asked about this card itself and GameModel currently allows both
	/// passive abilities and stealth for it; every other card gets false.
	/// </summary>
	public override bool CheckHasStealth(QuasaRelCard check)
	{
		if (check != parent)
			return false;
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
			return false;
		if(!GameModel.CheckCanUseStealth(parent))
			return false;
		return true;
	}
}
