/*
 * Priest armor whose 2-cost shadow ability picks one friendly ally and makes it take no damage
 * until the next turn starts. OnUseAbility records the target in usedOn, GetDamageReduction and
 * CanBeDamaged compare against that field, and OnTurnStart or a reset of that card clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CelestialArmorCard : SpecificCard {
	/// <summary>
	/// Null when no ally is protected; it holds one ally at a time, so a second use replaces the
	/// first.
	/// </summary>
	private QuasaRelCard usedOn;
	
	public CelestialArmorCard () : base() {
		
	}
	
	public override void Init () {
		parent.cardName = "Celestial Armor";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 5;
		parent.defense = 3;
		parent.durability = 3;
		parent.usesShadowEnergy = true;
	}
	
	public override int AbilityCost() {
		return 2;
	}
	
	public override bool CanUseAbility() {
		return GetAbilityTargets().Count > 0;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		return GetTargets_FriendlyAllies();
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override void OnUseAbility() {
		if (targets[0].cardScript.IsImmuneToShadowAbilities()) {
			return;
		}
		usedOn = targets[0];
		DoEffect("sfx/HolyShieldPriest", targets[0], 4f);
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	/// <summary>
	/// Returns the whole incoming damage as the reduction for the protected ally, e.g. 5 damage
	/// gives a reduction of 5, so the net damage is zero.
	/// </summary>
	public override int GetDamageReduction (QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if (check != usedOn) {
			return 0;
		}
		return damage;
	}
	
	public override bool CanBeDamaged (QuasaRelCard check) {
		if (check != usedOn) {
			return true;
		}
		return false;
	}
	
	public override void OnTurnStart() {
		usedOn = null;
	}
	
	public override void OnCardReset(QuasaRelCard card) {
		if (card == usedOn) {
			usedOn = null;
		}
	}
}
