/*
 * Sets up a hero whose 3-cost ability deals 1 damage to an enemy ally. After that, until the next
 * turn start, damage checks on that ally return a negative reduction. OnUseAbility records the
 * target in usedOn and arms two flags. GetDamageReduction reads these flags on each check.
 * OnTurnStart and OnCardReset disarm the effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class GarthRavensoul : SpecificCard
{
	/// <summary>
	/// Set by the ability and cleared at turn start, so the effect lasts only until the next turn
	/// begins.
	/// </summary>
	bool usedAbility;

	QuasaRelCard usedOn;
	/// <summary>
	/// Not reset at turn start, only when the ability is used.
	/// </summary>
	bool ignoreFirstDamage = true;


	public override void Init() {
		parent.cardName = "Garth Ravensoul";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Human | UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 27;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost() {
		return 3;
	}


	public override int NumberOfAbilityTargets() {
		return 1;
	}

	public override List<QuasaRelCard> GetAbilityTargets() {
		return GetTargets_EnemyAllies();
	}


	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}

	public override void OnUseAbility() {

		if ((targets [0].cardScript.IsImmuneToShadowAbilities())) {
			return;
		}

		usedAbility = true;
		// Re-armed before the 1-point hit, so the first damage check on the new target returns 0
		// and only later checks get the negative value.
		ignoreFirstDamage = true;
		usedOn = targets[0];
		usedOn.Damage(1, 0, parent);
	}

	public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (!usedAbility) {
			return 0;
		}

		if (check != usedOn) {
			return 0;
		}

		if (ignoreFirstDamage) {
			ignoreFirstDamage = false;
			return 0;
		}

		// Negative damage is left alone. Otherwise a hit of 3 returns -3, a reduction as large as
		// the hit but negative.
		if (damage < 0) {
			return 0;
		}

		return -damage;
	}

	public override void OnTurnStart() {
		usedAbility = false;
	}

	/// <summary>
	/// Dropping usedOn once its card is reset stops later checks from matching it.
	/// </summary>
	public override void OnCardReset(QuasaRelCard card) {	
		if (card == usedOn) {
			usedOn = null;
		}
	}
}
