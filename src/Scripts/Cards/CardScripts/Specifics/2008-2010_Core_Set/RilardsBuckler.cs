using System.Collections.Generic;
using UnityEngine;
#if !UNITY_IOS && !UNITY_ANDROID && !UNITY_WP_8_1 && !UNITY_WSA && !UNITY_WINRT
using System.Runtime.Serialization.Json;
#endif

// !CNUM! 175 Rilard's Buckler
public class RilardsBuckler : SpecificCard
{
	public RilardsBuckler()
	{
	}

	public override void Init()
	{
		parent.cardName = "Rilard's Buckler";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Living | UsableBy.Undead;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 2;
		parent.durability = 3;
		parent.defense = 1;
		parent.usesDurability = true;
	}

    // check if the card can be cast
    public override bool CanCast()
    {
        return true;
    }

    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count >= 1;
    }

	public override int AbilityCost()
	{
		return 1;
	}

	// return the number of targets the ability requires
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCameraToPlayer();
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> retval = new List<QuasaRelCard>();
        for (int a = 0; a < GameModel.AlliesCount(); a++)
        {
            QuasaRelCard ally = GameModel.GetAlly(a);
            if (ally.CanBeTargetedBy(parent) && GameModel.CheckIsProtector(ally))
            {
                retval.Add(ally);
            }
        }
        return retval;
    }

    public override void OnUseAbility()
    {
        targets[0].GainBaseAttack(1);
        targets[0].GainHealth(1);
        targets[0].UpdateAttack();
        targets[0].UpdateHealth();
		parent.DecreaseDurability();
    }
}
