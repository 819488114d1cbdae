/*
 * Defines an ally that uses shadow energy. Its 1-cost ability sets one enemy ally's base attack to
 * 0. The ability is offered only while this card's hero has more than 0 shadow energy and at least
 * one enemy ally can be targeted.
 */
using UnityEngine;
using System.Collections.Generic;

// Marshland Sentinel
public class MarshlandSentinel : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Marshland Sentinel";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Claw;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetAbilityTargets()
	{
		return GetTargets_EnemyAllies();
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override bool CanUseAbility()
	{
		bool shadowEnergy = GameModel.GetHero(parent).shadowEnergy > 0? true: false;

		if (shadowEnergy && GetAbilityTargets().Count > 0)
		{
			return true;
		}
		return false;
	}

	public override void OnUseAbility()
	{
		// A target that is immune to shadow abilities keeps its attack. No other effect of the
		// ability is applied in this method.
		if (targets[0].cardScript.IsImmuneToShadowAbilities())
		{
			return;
		}

		targets[0].baseAttack = 0;
		targets[0].UpdateAttack();
	}

}
