using UnityEngine;
#if !UNITY_IOS && !UNITY_ANDROID && !UNITY_WP_8_1 && !UNITY_WSA && !UNITY_WINRT
using System.Runtime.Serialization.Json;
#endif

// !CNUM! 172 Flameforged Gauntlets
public class FlameforgedGauntlets : SpecificCard
{    
	public FlameforgedGauntlets()
	{
	}

	public override void Init()
	{
		parent.cardName = "Flameforged Gauntlets";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Living | UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.durability = 6;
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
	    return GameModel.gameData.fireDamageWasDealtToEnemyThisTurn;
	}

	public override int AbilityCost()
	{
		return 1;
	}

	// return the number of targets the ability requires
	public override int NumberOfAbilityTargets()
	{
		return 0;
	}

	// do effect of ability
	public override void OnUseAbility()
	{
		GameModel.Draw(parent.ownerSide);
	    parent.DecreaseDurability();
	}
}
