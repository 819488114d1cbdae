/// <summary>
/// Init writes the Carmila ally profile onto parent: Legendary rarity, Ally type, 24 maximum
/// health, and use by the Elemental, Human, Shadow and Priest flags combined with bitwise OR.
/// </summary>
public class CarmilaAllyScript : SpecificCard {
	/* ==================================================
	 * ### STATIC
	 * ================================================== */
	public CarmilaAllyScript() {
	}
	
	/* ==================================================
	 * ### MAIN
	 * ================================================== */
	public override void Init () {
		parent.cardName = "Carmila";
		parent.rarity = RarityEnum.Legendary;
		parent.usableBy = UsableBy.Elemental | UsableBy.Human | UsableBy.Shadow | UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ally;
		parent.maxHealth = 24;
	}
}
