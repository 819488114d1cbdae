/*
 * Defines a 3-cost ally whose 2-cost ability adds 1 durability to one weapon item. That weapon
 * must be one this card can target and one that can gain a bonus. The ability is offered only
 * while such a weapon exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class ZoeSilversmith : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Zoe Silversmith";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
	}

	public override int AbilityCost()
	{
		return 2;
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> targets = new List<QuasaRelCard>();

		// Scans every item GameModel reports and keeps a weapon only if it passes all three
		// checks.
		for (int i=0; i<GameModel.ItemsCount(); i++)
		{
			QuasaRelCard card = GameModel.GetItem(i);
			if (card.cardSubType == CardSubTypeEnum.Weapon)
			{
				if (card.CanBeTargetedBy(parent))
				{
					if (card.canGainBonus)
					{
						targets.Add(card);
					}
				}
			}
		}

		return targets;
	}

	public override void OnUseAbility()
	{
		targets[0].durability ++;
		targets[0].UpdateDurability(false);
	}

	public override bool CanUseAbility()
	{
		if (GetAbilityTargets().Count > 0)
		{
			return true;
		}
		return false;
	}

	public override void StartTargeting()
	{
		// Clearing the list means OnUseAbility's targets[0] is the weapon picked in this round,
		// not one left from an earlier use.
		targets.Clear();
		MoveCameraToPlayer();
	}
}
