/// <summary>
/// Soulbound Angel is a neutral ally (cost 5, attack 0, health 10) whose GetSummoningCostIncrease
/// returns -1 for its owner's hero and 0 for any other card.
/// </summary>
public class SoulboundAngelScript : SpecificCard {
	/* ==================================================
	 * ### STATIC
	 * ================================================== */
	public SoulboundAngelScript() {
	}
	
	/* ==================================================
	 * ### MAIN
	 * ================================================== */
	public override void Init () {
		parent.cardName = "Soulbound Angel";
		parent.rarity = RarityEnum.Legendary;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 5;
		parent.attack = 0;
		parent.maxHealth = 10;
	}
	
	public override int GetSummoningCostIncrease(QuasaRelCard card) {
		if (card != GameModel.GetHero(parent)) {
			return 0;
		}
		return -1;
	}
}
