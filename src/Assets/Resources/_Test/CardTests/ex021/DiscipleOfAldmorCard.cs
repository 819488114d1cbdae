/*
 * Defines an ally that, while its passives are usable, reduces any damage to itself by the full
 * amount once usedShadowEnergy is true. It also reports itself immune to shadow abilities.
 */
using UnityEngine;

public class DiscipleOfAldmorCard : SpecificCard {
	public DiscipleOfAldmorCard() : base() {
	}

	public override void Init() {
		parent.cardName = "Disciple of Aldmor";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Aldmor;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 6;
	}

	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) { return 0; }

		if (check != parent) { return 0; }

		if (GameModel.gameData.usedShadowEnergy == true) {
			return damage;
		}

		return 0;
	}

	public override bool IsImmuneToShadowAbilities() {
		// When passives are blocked, it falls back to the base answer instead of returning false.
		if (GameModel.CheckCanUsePassiveAbilities(parent) == true) { return true; }
		return base.IsImmuneToShadowAbilities();
	}
}
