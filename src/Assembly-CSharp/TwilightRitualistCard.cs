/*
 * Makes a Twilight Tribe ally whose ability costs 2 and removes one opposing card of cast cost 3
 * or less from the game. The ability is offered only when at least two friendly allies are
 * Twilight Tribe and a target exists. Using it sets usedAbility, and OnTurnEnd then deals 99
 * damage to this card and clears the flag.
 */
using UnityEngine;
using System.Collections.Generic;

public class TwilightRitualistCard : SpecificCard
{
	/// <summary>
	/// Set by OnUseAbility and cleared by OnTurnEnd, so the self-damage happens once for each use.
	/// </summary>
	bool usedAbility;

	public override void Init()
	{
		parent.cardName = "Twilight Ritualist";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.TwilightTribe;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 5;
	}

	public override int AbilityCost()
	{
		return 2;
	}

	public override bool CanUseAbility()
	{
		int twilightAllies = 0;
        for(int i = 0; i < GameModel.AlliesCount(); i++)
        {
            QuasaRelCard ally = GameModel.GetAlly(i);
			if(ally.cardSubType == CardSubTypeEnum.TwilightTribe)
			{
				twilightAllies++;
			}
        }
		// One Twilight Tribe ally gives 1, which is below 2, so the ability is unavailable.
		if(twilightAllies < 2)
		{
			return false;
		}
		return GetAbilityTargets().Count > 0;
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override List<QuasaRelCard> GetAbilityTargets()
	{
        List<QuasaRelCard> attachments = GetTargets_AllAttachments(parent);
        List<QuasaRelCard> ret = new List<QuasaRelCard>();
        for(int i = 0; i < attachments.Count; i++)
        {
            if(attachments[i].ownerSide != parent.ownerSide && attachments[i].castCost <= 3)
            {
                ret.Add(attachments[i]);
            }
        }
        for(int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            QuasaRelCard card = GameModel.GetEnemyItem(i);
            if (card.CanBeTargetedBy(parent) && card.castCost <= 3)
			{
				ret.Add(card);
			}
        }
        for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            QuasaRelCard card = GameModel.GetEnemyAlly(i);
            // Enemy allies with Steadfast cannot be picked, and neither can any card that costs
            // more than 3.
            if (card.CanBeTargetedBy(parent) && !GameModel.CheckHasSteadfast(card) && card.castCost <= 3)
			{
				ret.Add(card);
			}
        }
		return ret;
	}

	public override void OnUseAbility()
	{
		// Relies on one chosen target being present, because NumberOfAbilityTargets is always 1.
		GameModel.RemoveFromTheGame(targets[0]);
		usedAbility = true;
	}

	public override void OnTurnEnd()
	{
		if(usedAbility)
		{
			parent.Damage(99, 0f, parent, false, false, AttackTypeEnum.EndOfTurn);
			usedAbility = false;
		}
	}
}
