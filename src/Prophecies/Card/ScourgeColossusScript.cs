/// <summary>
/// Scourge Colossus is a shadow ally (cost 6, attack 5, health 6) whose casting is limited by
/// CanCastOnlyOneAlly. When it deals combat damage above zero to an ally during its owner's turn,
/// it deals 99 damage to one enemy item. The item index is (GameManager.mid, or GameManager.qid
/// when mid is 0, plus the own deck count) modulo the enemy item count. For example, mid 7, deck 10
/// and three items pick index 2.
/// </summary>
public class ScourgeColossusScript : SpecificCard {
	/* ==================================================
	 * ### STATIC
	 * ================================================== */
	public ScourgeColossusScript() {
	}
	
	/* ==================================================
	 * ### MAIN
	 * ================================================== */
	public override void Init () {
		parent.cardName = "Scourge Colossus";
		parent.rarity = RarityEnum.Legendary;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 6;
		parent.attack = 5;
		parent.maxHealth = 6;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}
	
	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
		if (di.source != parent) {
			return;
		}
		if (!di.isCombatDamage) {
			return;
		}
		if (damagedCard.cardType != CardTypeEnum.Ally) {
			return;
		}
		if (GameModel.CurSide(null) != parent.ownerSide) {
			return;
		}
		if (GameModel.EnemyItemsCount() == 0) {
			return;
		}
		if (di.damage == 0) {
			return;
		}
		int r = 0;
		if (GameManager.mid != 0) {
			r = (GameManager.mid + GameModel.DeckCount()) % GameModel.EnemyItemsCount();
		}
		else {
			r = (GameManager.qid + GameModel.DeckCount()) % GameModel.EnemyItemsCount();
		}
		QuasaRelCard selected = GameModel.GetEnemyItem(r);
		selected.Damage(99);
	}
}
