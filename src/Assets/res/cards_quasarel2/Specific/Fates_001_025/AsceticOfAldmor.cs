/*
 * Sets up a one-cost ally whose ability costs nothing and lowers one enemy ally's base attack by
 * 1. Init sets the fields that GetAbilityTargets, CanUseAbility and OnUseAbility rely on.
 */
using System.Collections.Generic;
using UnityEngine;

public class AsceticOfAldmor : SpecificCard
{
	
	public override void Init() {
		parent.cardName = "Ascetic of Aldmor";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Aldmor;
		parent.castCost = 1;
		parent.attack = 0;
		parent.maxHealth = 2;
		parent.usesShadowEnergy = true;
	}
	
	public override int AbilityCost() {
		return 0;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	public override List<QuasaRelCard> GetAbilityTargets() {
		return GetTargets_EnemyAllies();
	}
	
	public override bool CanUseAbility() {
		// Requires the enemy to have at least as many resources as this player, e.g. 4 against 4
		// passes and 3 against 4 fails, plus at least one enemy ally to target.
		return GameModel.EnemyResourcesCount() >= GameModel.ResourcesCount() &&
			GetAbilityTargets().Count > 0;
	}
	
	public override void OnUseAbility() {

		// An immune target makes the ability do nothing.
		if (targets[0].cardScript.IsImmuneToShadowAbilities()) {
			return;
		}

		// The base attack is changed first, then UpdateAttack is called so the card's attack picks
		// up the new value.
		targets[0].GainBaseAttack(-1);
		targets[0].UpdateAttack();
	}



}
