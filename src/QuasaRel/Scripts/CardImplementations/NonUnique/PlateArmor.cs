/*
 * Warrior armor with a shadow-energy ability that costs 1 and gives one friendly ally 1 health;
 * the AI chooses which ally to target.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlateArmor : SpecificCard
{
public PlateArmor()
{
}

public override void Init()
{
	parent.cardName = "Plate Armor";
	parent.rarity = RarityEnum.Uncommon;
	parent.usableBy = UsableBy.Warrior;
	parent.cardType = CardTypeEnum.Item;
	parent.cardSubType = CardSubTypeEnum.Armor;

	parent.castCost = 3;

	parent.durability = 2;
	parent.defense = 2;
	parent.usesShadowEnergy = true;
}

public override int AbilityCost()
{
	return 1;
}

public override int NumberOfAbilityTargets()
{
	return 1;
}

public override List<QuasaRelCard> GetAbilityTargets()
{
	return GetTargets_FriendlyAllies();
}

public override void StartTargeting()
{
	// Clearing the list first keeps an earlier selection from carrying into this use.
	targets.Clear();
	MoveCameraToPlayer();
}

public override void OnUseAbility()
{
	// 1 shadow, an ally gains 1 health.

	if (targets[0].cardScript.IsImmuneToShadowAbilities())
	{
		// A target immune to shadow abilities gets no health.
		return;
	}

	targets[0].GainHealth(1);
}

public override bool CanUseAbility()
{
	// The ability is offered only while at least one friendly ally is a valid target.
	return GetAbilityTargets().Count > 0;
}


public override QuasaRelCard AI_PickBestTarget()
{
	List<QuasaRelCard> targs = GetAbilityTargets();
	
	QuasaRelCard bestTarg = null;
	int bestScore = -1;
	for (int i = 0; i < targs.Count; i++)
	{
		// Score is cast cost plus attack, and strict > keeps the first of any tie, so a 3-cost
		// 2-attack ally (5) beats a later 4-cost 1-attack ally (5); with no targets the result is
		// null.
		if( targs[i].castCost + targs[i].attack > bestScore)
		{
			bestScore = targs[i].castCost + targs[i].attack;
			bestTarg = targs[i];
		}
	}
	
	return bestTarg;
}

}
