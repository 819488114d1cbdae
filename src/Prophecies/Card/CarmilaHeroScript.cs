/// <summary>
/// Init writes the Carmila hero profile onto parent: Legendary rarity, Hero type, 24 maximum
/// health, and use by the Neutral, Elemental, Rogue, Shadow and Human flags combined with bitwise
/// OR; unlike the ally profile, Priest is not among them.
/// </summary>
public class CarmilaHeroScript : SpecificCard {
	/* ==================================================
	 * ### STATIC
	 * ================================================== */
	public CarmilaHeroScript() {
	}
	
	/* ==================================================
	 * ### MAIN
	 * ================================================== */
	public override void Init () {
		parent.cardName = "Carmila";
		parent.rarity = RarityEnum.Legendary;
		parent.usableBy = UsableBy.Neutral | UsableBy.Elemental | UsableBy.Rogue | UsableBy.Shadow | UsableBy.Human;
		parent.cardType = CardTypeEnum.Hero;
		parent.maxHealth = 24;
	}
}
