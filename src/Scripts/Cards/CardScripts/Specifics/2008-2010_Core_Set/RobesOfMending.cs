using UnityEngine;
#if !UNITY_IOS && !UNITY_ANDROID && !UNITY_WP_8_1 && !UNITY_WSA && !UNITY_WINRT
using System.Runtime.Serialization.Json;
#endif

// !CNUM! 177 Robes of Mending
public class RobesOfMending : SpecificCard
{
	public RobesOfMending()
	{
	}

	public override void Init()
	{
		parent.cardName = "Robes of Mending";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 5;
		parent.defense = 1;
		parent.durability = 5;
	    parent.usesShadowEnergy = true;
	}

    // check if the card can be cast
    public override bool CanCast()
    {
        return true;
    }

    public override bool CanUseAbility()
    {
        return true;
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override int NumberOfAbilityTargets()
    {
        return 0;
    }

    // durability can be anything from 1 - 5
    public override void OnUseAbility()
    {
        parent.durability += 2;
        if (parent.durability > 5)
        {
            parent.durability = 5;
        }
        parent.UpdateDurability(false);
    }

    public override void OnTurnEnd()
    {
        GameModel.GetHero(parent.ownerSide).Heal(1, parent);
    }
}
