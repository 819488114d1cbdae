/*
 * Obelisk of Echoes is a 1-cost artifact with 2 durability and a 1-cost ability. The ability is
 * usable only in a turn in which an ally was killed by a Ravager, and only while at least one
 * target exists. It deals 99 damage to one attachment or targetable item on either side and
 * decreases durability by 1. Each sustain check spends 1 resource, or deals 99 damage to the
 * obelisk itself when no mana is available.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObeliskOfEchoes : SpecificCard
{
	public ObeliskOfEchoes()
	{
	}

	public override void Init()
	{
		parent.cardName = "Obelisk of Echoes";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 1;
		parent.durability = 2;
		parent.usesDurability = true;
	}

	public override int AbilityCost()
	{
		return 1;
	}

	public override bool CanUseAbility()
	{
		// The target count is part of the check so that the ability is never offered when nothing
		// can be chosen.
		return GameModel.gameData.allyWasKilledByRavagerThisTurn && GetAbilityTargets().Count > 0;
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToAll();
	}

	public override List<QuasaRelCard> GetAbilityTargets()
	{
		List<QuasaRelCard> retVal = GetTargets_AllAttachments(parent);
		// Attachments are copied in without a CanBeTargetedBy(parent) check, while items from both
		// sides must pass that check.
		List<QuasaRelCard> actualRetVal = new List<QuasaRelCard>();
		for(int i=0; i<retVal.Count; i++)
		{
			actualRetVal.Add(retVal[i]);
		}
		for(int i=0; i<GameModel.ItemsCount(null); i++)
		{
			QuasaRelCard card = GameModel.GetItem(i);
			if(card.CanBeTargetedBy(parent))
			{
				actualRetVal.Add(card);
			}
		}
		for(int i=0; i<GameModel.EnemyItemsCount(null); i++)
		{
			QuasaRelCard card = GameModel.GetEnemyItem(i);
			if(card.CanBeTargetedBy(parent))
			{
				actualRetVal.Add(card);
			}
		}
		return actualRetVal;
	}

	public override void OnUseAbility()
	{
		targets[0].Damage(99);
		parent.DecreaseDurability();
	}

	public override bool PaySustainCost (QuasaRelCard card)
	{
		if(card != parent)
		{
			return true;
		}
		if(GameModel.availableMana == 0)
		{
			card.Damage(99, 0.0f, GameModel.GetHero(card), false, false, AttackTypeEnum.None);
			return false;
		}
		
		GameModel.SpendResources(1);
		GameModel.UpdateAvailableMana();
		return true;
	}
}
