/*
 * Defines an ally that remembers the last lethal hit that had a source. When destroyed, it deals
 * 99 damage to that source if the source is an ally. OnDamage stores the DamageInfo and
 * OnDestroyed acts on it.
 */
using UnityEngine;

public class MagmaJackalCard : SpecificCard {
	DamageInfo lastLethalDamage = null;

	public MagmaJackalCard() : base() {
	}

	public override void Init() {
		parent.cardName = "Magma Jackal";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 3;
	}

	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
		if (damagedCard != parent) { return; }
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) { return; }

		// A hit counts as lethal when di.damage is at least curHealth; for example, 2 damage at 2
		// health is kept.
		if (di.damage < parent.curHealth) { return; }
		// Hits without a source are never stored, so OnDestroyed can read the source without a
		// null check.
		if (di.source == null) { return; }

		lastLethalDamage = di;
	}

	public override void OnDestroyed(QuasaRelCard card) {
		if (card != parent) { return; }
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) { return; }

		if (lastLethalDamage != null && lastLethalDamage.source.cardType == CardTypeEnum.Ally) {
			lastLethalDamage.source.Damage(99, 0, parent);
		}
	}
}
