/*
 * Defines a warrior ally that has haste while the enemy has more allies than its side. Its damage
 * hooks add 2 when it attacks an ally target and when it defends against an ally attacker.
 */
using UnityEngine;

public class WildBerserker : SpecificCard {

	public WildBerserker () {}

	public override void Init () {
		parent.cardName = "Wild Berserker";
		
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;

		parent.castCost = 5;

		parent.attack = 2;
		parent.maxHealth = 4;
	}

	public override bool CheckHasHaste(QuasaRelCard ally) {
		if (ally != parent) {
			return false;
		}
		// For example, 3 enemy allies against 2 gives haste, while equal counts do not.
		return GameModel.EnemyAlliesCount() > GameModel.AlliesCount();
	}

	public override int GetAttackDamageIncrease(QuasaRelCard check, int dmg) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		if (check != parent) {
			return 0;
		}
		// The current combat target is read from gameData rather than from the arguments.
		if (GameModel.gameData.target.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		return 2;
	}

	public override int GetDefendDamageIncrease(QuasaRelCard check, int dmg) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		if (check != parent) {
			return 0;
		}
		if (GameModel.gameData.attacker.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		return 2;
	}
}
