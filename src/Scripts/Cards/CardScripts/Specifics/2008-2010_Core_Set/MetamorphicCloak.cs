using System.Collections.Generic;
using UnityEngine;
#if !UNITY_IOS && !UNITY_ANDROID && !UNITY_WP_8_1 && !UNITY_WSA && !UNITY_WINRT
using System.Runtime.Serialization.Json;
#endif

// !CNUM! 176 Metamorphic Cloak
public class MetamorphicCloak : SpecificCard
{
	public MetamorphicCloak()
	{
	}

	public override void Init()
	{
		parent.cardName = "Metamorphic Cloak";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.All;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 3;
		parent.durability = 4;
		parent.defense = 1;
		parent.usesDurability = true;
	}

    // check if the card can be cast
    public override bool CanCast()
    {
        return true;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        return GetTargets().Count > 0;
    }
    
    public override int AbilityCost()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> retval = new List<QuasaRelCard>();
        for (int s = 0; s < GameModel.ItemsCount(); s++)
        {
            QuasaRelCard target = GameModel.GetItem(s);
			if ((target != parent) && (target.CanBeTargetedBy(parent)) && (target.canGainBonus) && (target.HasActualDurability()))
            {
                retval.Add(target);
            }
        }

        for (int s = 0; s < GameModel.EnemyItemsCount(); s++)
        {
            QuasaRelCard target = GameModel.GetEnemyItem(s);
			if ((target.CanBeTargetedBy(parent)) && (target.canGainBonus) && (target.HasActualDurability()))
            {
                retval.Add(target);
            }
        }

        return retval;
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        return GetTargets();
    }

    // increase durability of items
    public override void OnUseAbility()
    {
        if (targets.Count > 0)
        {
            targets[0].durability++;
            targets[0].UpdateDurability(false);
        }

        parent.DecreaseDurability();
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
        if (targets.Count > 0)
        {
            targets[0].durability++;
            targets[0].UpdateDurability(false);
        }
    }   
}
