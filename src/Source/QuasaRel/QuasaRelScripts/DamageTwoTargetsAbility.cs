/*
 * Defines a hero card whose ability deals 2 damage to each chosen target, skipping any target
 * immune to shadow abilities. StartTargeting and OnTurnStart clear the shared targets list, and
 * OnUseAbility clears it after resolving, so picks never carry over to a later use.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamageTwoTargetsAbility : SpecificCard {
	public override void Init() {

		parent.cardName = "Banebow";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Human|UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Hero;
		parent.usesShadowEnergy = true;
		parent.maxHealth = 28;
	}
	
	public override int AbilityCost() {
		return 3;
	}
	
	public override void OnUseAbility() {
		BlockInput(1.0f);
		
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		// Immunity is checked per target, so one immune pick does not stop damage to the other.
		for (int i = 0; i < targets.Count; i++) {
			if (targets[i].cardScript.IsImmuneToShadowAbilities()) {
				continue;
			}
			
			targets[i].Damage(2, 0.1f, parent, false, true);
		}
		
		targets.Clear();
	}
	
	public override void StartTargeting() {
		targets.Clear();
		
		MoveCameraToEnemy();
	}
	
	public override int NumberOfAbilityTargets() {
		return 2;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		return GetTargets_DifferentEnemies();
	}
	
	public override bool CanUseAbility() {
		// The ability is usable as soon as one valid target exists, and AI_ActionScore mirrors
		// this with -100 when there is none.
		if (GetAbilityTargets().Count > 0) {
			return true;
		}
		
		return false;
	}
	
	public override QuasaRelCard AI_PickBestTarget() {
		return BestTargetForDamage(GetAbilityTargets(), 2);
	}
	
	public override float AI_ActionScore() {
		if (GetAbilityTargets().Count == 0) {
			return -100;
		}
		
		return 100;
	}
	
	public override void OnTurnStart() {
		targets.Clear();
	}
}
