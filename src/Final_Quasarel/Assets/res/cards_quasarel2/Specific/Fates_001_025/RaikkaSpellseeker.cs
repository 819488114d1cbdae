/*
 * Sets up a hero whose 3-cost ability lasts until the next turn start. During that time, this
 * side's allies fighting enemies get +1 from the attack and defend damage hooks, take 1 less
 * damage, and add 1 to non-combat damage they deal to enemy cards. All four hooks check the
 * usedAbility flag and shadow immunity.
 */
using UnityEngine;

public class RaikkaSpellseeker : SpecificCard
{

	bool usedAbility;
	public override void Init() {
		parent.cardName = "Raikka Spellseeker";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Shadow | UsableBy.Mage;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 26;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost() {
		return 3;
	}

	public override bool CanUseAbility() {
		return true;
	}

	public override void OnUseAbility() {
		usedAbility = true;
	}

	public override void OnTurnStart() {
		usedAbility = false;
	}

	public override int GetDefendDamageIncrease(QuasaRelCard check, int damage) {

		// Reads the current combat's attacker from shared game data, so this hook relies on a
		// combat being in progress.
		QuasaRelCard curAttacker = GameModel.gameData.attacker;
		QuasaRelCard card = check;

		if (!usedAbility) {
			return 0;
		}

		// An immune enemy attacker cancels the bonus.
		if (curAttacker.cardScript.IsImmuneToShadowAbilities()) {
			return 0;
		}

		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}

		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}


		// Applies only to this side's allies defending against an attacker from the other side.
		if (curAttacker.ownerSide == parent.ownerSide) {
			return 0;
		}


		return 1;
	}

	public override int GetAttackDamageIncrease(QuasaRelCard check, int damage) {
		
		QuasaRelCard curTarget = GameModel.gameData.target;
		QuasaRelCard card = check;
		
		if (!usedAbility) {
			return 0;
		}

		if (curTarget.cardScript.IsImmuneToShadowAbilities()) {
			return 0;
		}
		
		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		
		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}
		
		
		// Applies only when this side's ally attacks a target on the other side.
		if (curTarget.ownerSide == parent.ownerSide) {
			return 0;
		}
		
		
		return 1;
		
	}



	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (!usedAbility) {
			return 0;
		}

		// Combat damage to enemy cards is handled by GetAttackDamageIncrease, so it returns 0 here
		// to avoid counting the bonus twice.
		if (isCombatDamage && check.ownerSide != parent.ownerSide) {
			return 0;
		}

		if (check.cardScript.IsImmuneToShadowAbilities()) {
			return 0;
		}
		if (check.ownerSide == parent.ownerSide && check.cardType == CardTypeEnum.Ally) { // curTarget could be a hero
			// This side's allies take 1 less from any damage, e.g. a hit of 3 returns a reduction
			// of 1.
			return 1;
		}

		if (check.ownerSide != parent.ownerSide &&
		    attacker != null &&
		    attacker.ownerSide == parent.ownerSide && attacker.cardType == CardTypeEnum.Ally &&
		    !attacker.cardScript.IsImmuneToShadowAbilities()) {
			// Non-combat damage to an enemy card from a non-immune ally on this side gets a
			// reduction of -1, adding 1.
			return -1;
		}

		return 0;
	}

}
