using UnityEngine;
#if !UNITY_IOS && !UNITY_ANDROID && !UNITY_WP_8_1 && !UNITY_WSA && !UNITY_WINRT
using System.Runtime.Serialization.Json;
#endif

// !CNUM! 173 Aural Battery
public class AuralBattery : SpecificCard
{
    private bool abilityUsed;

	public AuralBattery()
	{
	}

	public override void Init()
	{
		parent.cardName = "Aural Battery";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.durability = 4;
		parent.defense = 1;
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

    // do the ability
    public override void OnUseAbility()
    {
        abilityUsed = true;
        parent.DecreaseDurability();
    }

    public override void OnTurnStart()
    {
        abilityUsed = false;
    }

    public override int GetDamageReduction(QuasaRelCard check, int damage, QuasaRelCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        if (!abilityUsed)
        {
            return 0;
        }
        if (isCombatDamage)
        {
            return 0;
        }
        if (check.ownerSide == parent.ownerSide)
        {
            return 0;
        }
        if (damageType == AttackTypeEnum.EmptyDeck)
        {
            return 0;
        }
        return -1; // reduce damage to 0
    }
}
