using UnityEngine;

public class RustWeevilCard : SpecificCard {
	/// <summary>
	/// Set in OnDamage and read in OnDestroyed, so the lethal hit must be seen before destruction.
	/// </summary>
	bool killedByHeroCombatDamage = false;

	public RustWeevilCard() : base() {
	}

	public override void Init() {
		parent.cardName = "Rust Weevil";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.attackType = AttackTypeEnum.Claw;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}

	/// <summary>
	/// Counts only positive combat damage, and only in a fight where the other combatant has a
	/// weapon.
	/// </summary>
	public override void OnDamage(QuasaRelCard damagedCard, DamageInfo di) {
		if (damagedCard != parent) { return; }
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) { return; }

		if (di.damage <= 0) { return; }
		if (di.isCombatDamage == false) { return; }
		
		if (GameModel.gameData.attacker == parent && GameModel.GetWeapon(GameModel.gameData.target) != null) {
			// Attacking hero
			if (di.damage >= parent.curHealth) {
				killedByHeroCombatDamage = true;// Don't break the weapon, we want it to destroy as many items as possible
			} else {
				GameModel.gameData.weaponShouldLoseAdditionalDurability = true;// lose an additional durability if doesn't destroy it entirely
			}
		} else if (GameModel.gameData.target == parent && GameModel.GetWeapon(GameModel.gameData.attacker) != null) {
			// Attacked by hero, the other two conditions are "dying by ally killed" and "instant death
			if (di.damage >= parent.curHealth) {
				killedByHeroCombatDamage = true;// Don't break the weapon, we want it to destroy as many items as possible
			} else {
				GameModel.gameData.weaponShouldLoseAdditionalDurability = true;// lose an additional durability if doesn't destroy it entirely
			}
		}
	}

	/// <summary>
	/// Breaks the opposing weapon only after a lethal weapon fight. Attacker and target are read
	/// from gameData again at this point, so they must still describe that fight.
	/// </summary>
	public override void OnDestroyed(QuasaRelCard card) {
		if (card != parent) { return; }
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) { return; }

		if (killedByHeroCombatDamage == true) {
			if (GameModel.gameData.attacker == parent && GameModel.GetWeapon(GameModel.gameData.target) != null) {
				// 99 exceeds the weapon's durability, so the weapon is destroyed.
				GameModel.GetWeapon(GameModel.gameData.target).Damage(99, 0.5f);
			} else if (GameModel.gameData.target == parent && GameModel.GetWeapon(GameModel.gameData.attacker) != null) {
				GameModel.GetWeapon(GameModel.gameData.attacker).Damage(99, 0.5f);
			}
		}
	}
}
