/// <summary>
/// Karlstrad is a human ally (cost 6, attack 3, health 6) whose casting is limited by
/// CanCastOnlyOneAlly. CanBeIncapacitated returns true only when its passive abilities are blocked.
/// While passives work, GetAttackValueChange returns +1 for each other ally on its owner's side;
/// with three other allies it returns 3. Any summon or destroy calls UpdateAttack, so the bonus
/// follows the ally count.
/// </summary>
public class KarlstradScript : SpecificCard {
	/* ==================================================
	 * ### STATIC
	 * ================================================== */
	public KarlstradScript() {
	}
	
	/* ==================================================
	 * ### MAIN
	 * ================================================== */
	public override void Init () {
		parent.cardName = "Karlstrad, Ruler of Gaderi";
		parent.rarity = RarityEnum.Legendary;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 6;
		parent.attack = 3;
		parent.maxHealth = 6;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}

	public override bool CanBeIncapacitated() {
		return !GameModel.CheckCanUsePassiveAbilities(parent); // Incapacitation doesn't work
	}
	
	public override void OnSummoned(QuasaRelCard card) {
		parent.UpdateAttack();
	}
	
	public override void OnDestroyed(QuasaRelCard card) {
		parent.UpdateAttack();
	}
	
	public override int GetAttackValueChange(QuasaRelCard card) {
		if (card != parent) {
			return 0;
		}
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		int change = 0;
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			if (GameModel.GetAlly(parent.ownerSide, i) != parent) {
				change++;
			}
		}
		return change;
	}
}
