/*
 * Defines a 2-cost ally whose 1-cost ability gives 2 health to one friendly ally and remembers
 * that ally in buffedCard. CanUseAbility blocks further use while the remembered ally is still
 * among the allies. The lock is released once that ally is in the graveyard or hand, or once
 * OnCardReset is called for it. AI_PickBestTarget chooses the target with the highest cast cost
 * plus attack.
 */
using UnityEngine;
using System.Collections.Generic;

public class KatrinTheShieldmaiden : SpecificCard
{
	public QuasaRelCard buffedCard;

	public override void Init()
	{
		parent.cardName = "Katrin the Shieldmaiden";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 2;
		parent.attack = 0;
		parent.maxHealth = 4;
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

	public override void OnUseAbility()
	{
		targets[0].GainHealth(2);
		buffedCard = targets[0];
	}

	public override void OnCardReset(QuasaRelCard card)
	{
		if (buffedCard == card)
		{
			buffedCard = null;
		}
	}

	/// <summary>
	/// The ability stays locked even when other targets exist, for as long as the buffed ally stays
	/// among the allies.
	/// </summary>
	public override bool CanUseAbility()
	{
		// buff not exist anymore, re-allow for the usage
		if (buffedCard != null)
		{
			if (GameModel.GraveyardContains(buffedCard))
			{
				buffedCard = null;
			}
			else if (GameModel.HandContains(buffedCard))
			{
				buffedCard = null;
			}
		}
			
		// not allow for any target if the same target is still alive
		if (buffedCard != null)
		{
			if (GameModel.AlliesContains(buffedCard))
			{
				return false;
			}			
		}

		if (GetAbilityTargets().Count == 0)
		{
			return false;
		}
		return true;
	}

	public override void StartTargeting()
	{
		MoveToCastPosition();
		targets.Clear();
		MoveCameraToPlayer();
	}

	public override QuasaRelCard AI_PickBestTarget()
	{
		QuasaRelCard bestTarget = null;
		int max = -99;

		// For example, a 3-cost ally with 2 attack scores 5 and beats a 2-cost ally with 0 attack,
		// which scores 2. Because the comparison is strict, ties keep the earlier target. With no
		// targets, the method returns null.
		for (int i=0; i<GetAbilityTargets().Count; i++)
		{
			QuasaRelCard card = GetAbilityTargets()[i];
			int points = card.castCost + card.attack;

			if (points > max)
			{
				max = points;
				bestTarget = card;
			}
		}

		return bestTarget;
	}
}
