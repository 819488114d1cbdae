/// <summary>
/// Shadowvein is an elemental weapon (cost 6, attack 2, durability 4). Whenever the hero holding it
/// deals combat damage above zero, the heroes returned by GetHero() and GetEnemyHero() each gain 1
/// shadow energy through SetShadowEnergy.
/// </summary>
public class ShadowveinScript : SpecificCard {
	/* ==================================================
	 * ### STATIC
	 * ================================================== */
	public ShadowveinScript() {
	}
	
	/* ==================================================
	 * ### MAIN
	 * ================================================== */
	public override void Init () {
		parent.cardName = "Shadowvein";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 6;
		parent.attack = 2;
		parent.durability = 4;
	}
	
	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
		if (di.source == GameModel.GetHero(parent) && di.isCombatDamage && di.damage > 0) {
			GameModel.GetHero().SetShadowEnergy( GameModel.GetHero().shadowEnergy + 1 );
			GameModel.GetEnemyHero().SetShadowEnergy( GameModel.GetEnemyHero().shadowEnergy + 1 );
		}
	}
}
