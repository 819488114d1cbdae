using System.Collections.Generic;
using UnityEngine;
#if !UNITY_IOS && !UNITY_ANDROID && !UNITY_WP_8_1 && !UNITY_WSA && !UNITY_WINRT
using System.Runtime.Serialization.Json;
#endif

// !CNUM! 171 Shock Conductor
public class ShockConductor : SpecificCard
{
	public ShockConductor()
	{
	}

	public override void Init()
	{
		parent.cardName = "Shock Conductor";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Living | UsableBy.Animal | UsableBy.Elemental;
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

    public override bool CanUseAbility()
    {
        if (GameModel.gameData.discardedFromAnywhereThisTurn && (GetAbilityTargets().Count > 0))
        {
            return true;
        }
        return false;
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCameraToEnemy();
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        return GetTargets_EnemyAllies();
    }

    public override void OnUseAbility()
    {
        if (targets.Count == 1)
        {
            targets[0].Damage(2, 0.5f, GameModel.GetHero(parent), false, false, AttackTypeEnum.Electric);
        }
        targets.Clear();
        parent.DecreaseDurability();
    }
}
