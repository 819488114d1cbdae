/*
 * Defines a warrior ally that gets +2 attack and +2 health only while no other living ally is on
 * its owner's side. The attack and health hooks count allies the same way.
 */
using UnityEngine;

public class StalwartBattleguard : SpecificCard {

	public StalwartBattleguard () {}

	public override void Init () {
		parent.cardName = "Stalwart Battleguard";
		
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;

		parent.castCost = 4;

		parent.attack = 3;
		parent.maxHealth = 4;
	}

	public override int GetAttackValueChange(QuasaRelCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		if (card != parent) {
			return 0;
		}
		// Counts other allies on this side with health above zero, so if the only other ally is at
		// 0 health, amt stays 0 and the bonus of 2 applies.
		int amt = 0;
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); ++i) {
			QuasaRelCard ally = GameModel.GetAlly(parent.ownerSide, i);
			if (ally != parent && ally.curHealth > 0) {
				++amt;
			}
		}
		if (amt != 0) {
			return 0;
		}
		return 2;
	}

	public override int GetHealthValueChange(QuasaRelCard card) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		if (card != parent) {
			return 0;
		}
		// Same count as in GetAttackValueChange, so both bonuses switch on and off together.
		int amt = 0;
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); ++i) {
			QuasaRelCard ally = GameModel.GetAlly(parent.ownerSide, i);
			if (ally != parent && ally.curHealth > 0) {
				++amt;
			}
		}
		if (amt != 0) {
			return 0;
		}
		return 2;
	}
}
