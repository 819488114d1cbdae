using System.Collections.Generic;
using UnityEngine;
#if !UNITY_IOS && !UNITY_ANDROID && !UNITY_WP_8_1 && !UNITY_WSA && !UNITY_WINRT
using System.Runtime.Serialization.Json;
#endif

// !CNUM! 169 Justicar's Cape
public class JusticarsCape : SpecificCard
{
    private QuasaRelCard usedOn;

	public JusticarsCape()
	{
	}

	public override void Init()
	{
		parent.cardName = "Justicar's Cape";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 3;
		parent.defense = 1;
		parent.durability = 3;
		parent.usesDurability = true;
	}

    // check if the card can be cast
    public override bool CanCast()
    {
        return true;
    }

    // check if the card can use its ability
    public override bool CanUseAbility()
    {
	    return (GetAbilityTargets().Count > 0);
    }

    public override int AbilityCost()
    {
        return 1;
    }

    // return the number of targets the ability requires
    public override int NumberOfAbilityTargets()
    {
        return 2;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> retval = new List<QuasaRelCard>();

		if (targets.Count == 0)
		{
	        for (int d = 0; d < GameModel.HandCount(); d++)
	        {
	            QuasaRelCard target = GameModel.GetHand(d);
	            if (target.cardType == CardTypeEnum.Ability)
	            {
	                retval.Add(target);
	            }
	        }
		}
		else
		{
	        for (int c = 0; c < GameModel.AlliesCount(); c++)
	        {
	            QuasaRelCard target = GameModel.GetAlly(c);
	            if ((target.cardSubType == CardSubTypeEnum.Templar) && (target.CanBeTargetedBy(parent)))
	            {
	                retval.Add(target);
	            }
	        }
		}

        return retval;
    }

	// discard ability from hand into graveyard
	// ready a friendly templar
	public override void OnUseAbility()
	{
		GameModel.RemoveHand(targets[0]);
		GameModel.AddGraveyard(targets[0]);
	    GameModel.OnDiscardFromHand(parent.ownerSide, targets[0]);

		if (targets.Count == 2)
		{
			targets[1].MakeReadied();
		    usedOn = targets[1];
		}

		parent.DecreaseDurability();

        targets.Clear();
	}

	public override void OnTurnEnd()
	{
		usedOn = null;
	}

	public override AttackTypeEnum GetAttackTypeChange(QuasaRelCard card)
	{
	    if (card != usedOn)
	    {
	        return AttackTypeEnum.None;
	    }
	    return AttackTypeEnum.Magic;
	}

}
