/*
 * Warrior armor whose 3-cost shadow ability targets one enemy ally, sets its base attack to 0 and
 * then recomputes its attack. Candidates come only from enemy allies, so CanUseAbility reports
 * false when the enemy has none, and an ally immune to shadow abilities is left unchanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class PunishersGauntletsCard : SpecificCard {
	
	public PunishersGauntletsCard () : base() {
		
	}
	
	public override void Init () {
		parent.cardName = "Punisher's Gauntlets";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 5;
		parent.defense = 2;
		parent.durability = 4;
		parent.usesShadowEnergy = true;
	}
	
	public override int AbilityCost() {
		return 3;
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToEnemy();
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override bool CanUseAbility () {
		return GetAbilityTargets().Count > 0;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		return GetTargets_EnemyAllies();
	}
	
	public override void OnUseAbility() {
		if (targets[0].cardScript.IsImmuneToShadowAbilities()) {
			return;
		}
		targets[0].baseAttack = 0;
		targets[0].UpdateAttack();
	}
}
