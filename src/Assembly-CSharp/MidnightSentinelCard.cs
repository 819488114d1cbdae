/*
 * Makes an ally card that, when summoned, lets the player pick one friendly ally, which gains 2
 * health and either gets Ambush or, if it already has Ambush, gains 1 base attack. One target is
 * asked for only while friendly allies exist and passive abilities are allowed. OnCast then
 * summons the card, applies the buff and empties the target list.
 */
using UnityEngine;
using System.Collections.Generic;

public class MidnightSentinelCard : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Midnight Sentinel";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 1;
		parent.maxHealth = 5;
	}

	public bool OnSummonAbilityActive()
	{
		bool onSummonAbilityActive = true;
		// Comparing with true is the same as requiring the passive check to pass.
		return (GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == onSummonAbilityActive);
	}

	public override int NumberOfTargets()
	{
		return (OnSummonAbilityActive()) ? 1 : 0;
	}

	public override List<QuasaRelCard> GetTargets()
	{
		return GetTargets_FriendlyAllies();
	}

	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override bool CanCast()
	{
		return true;
	}

	public override void OnCast()
	{
		GameModel.AddAlly(parent);
		// With no friendly allies, NumberOfTargets is 0, so only the summon happens.
		if(targets.Count > 0)
		{
            targets[0].GainHealth(2);
			if(GameModel.CheckHasAmbush(targets[0]))
			{
				targets[0].GainBaseAttack(1);
			}
			else
			{
            	// Bitwise OR adds Ambush and keeps the other keyword flags.
            	targets[0].keywords |= KeywordAbilities.Ambush;
			}
        }
		targets.Clear();
	}
}
