/*
 * Defines a 3-cost Human ally that, on entering, may disable one enemy ally. This is offered only
 * while the enemy holds at least as many resources as its owner and passives are usable.
 */
using System.Collections.Generic;
using UnityEngine;

public class LayarianSeductress : SpecificCard
{

	public LayarianSeductress()
	{

	}

	public override void Init()
	{
		parent.cardName = "Layarian Seductress";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
 
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}
	public bool OnSummonAbilityActive()
	{
		bool isPerm = true;
		return GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == isPerm; 
	}
	public override int NumberOfTargets()
	{
		if(GameModel.EnemyResourcesCount() >= GameModel.ResourcesCount())
			return OnSummonAbilityActive() ? 1 : 0;
		return 0;
	}
	public override List<QuasaRelCard> GetTargets()
	{
		return GetTargets_EnemyAllies_ForDisable(parent);
	}
	public override bool CanCast()
	{
		return true;
	}
	public override void OnCast()
	{
		if(targets.Count > 0)
		{
			// Disable gets 1 on the single chosen target; with no target the ally still enters
			// play.
			targets[0].Disable(1);
		}
		GameModel.AddAlly(parent);
		// Clearing keeps this cast's pick from carrying into the next cast.
		targets.Clear();
	}
}
