using System.Collections.Generic;
using UnityEngine;
#if !UNITY_IOS && !UNITY_ANDROID && !UNITY_WP_8_1 && !UNITY_WSA && !UNITY_WINRT
using System.Runtime.Serialization.Json;
#endif

// !CNUM! 178 Soulbound Armor
public class SoulboundArmor : SpecificCard
{
	public SoulboundArmor()
	{
	}

	public override void Init()
	{
		parent.cardName = "Soulbound Armor";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Living | UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 6;
		parent.defense = 4;
		parent.durability = 4;
	}

    // check if the card can be cast
    public override bool CanCast()
    {
        return true;
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> retval = new List<QuasaRelCard>();

        for (int d = 0; d < GameModel.HandCount(); d++)
        {
            QuasaRelCard target = GameModel.GetHand(d);
            retval.Add(target);
        }

        return retval;
    }

    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0 && (parent.cardType == CardTypeEnum.Item);
    }

    public override void OnUseAbility()
    {
        GameModel.RemoveHand(targets[0]);
        GameModel.AddGraveyard(targets[0]);

        bool storedValue = GameModel.gameData.usedShadowEnergy;
        GameModel.gameData.usedShadowEnergy = false;
        GameModel.OnDiscardFromHand(parent.ownerSide, targets[0]);
        GameModel.gameData.usedShadowEnergy = storedValue;

        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Homunculus;
        parent.attackType = AttackTypeEnum.Electric;
        parent.originalAttackType = AttackTypeEnum.Electric;

        GameModel.RemoveItem(parent);
        parent.RemoveAttachCards();

        parent.baseAttack = parent.durability;
        parent.attack = parent.durability;
        parent.maxHealth = parent.defense;
        parent.baseHealth = parent.defense;
        parent.curHealth = parent.defense;
        parent.UpdateHealth();

        if (parent.gameObject != null)
        {
			Transform front = parent.cardObjectScript.cardFront;
            // Normal art
			AssetBundleManager.LoadTextureForObjectAsync(front.gameObject, "sf178");
            
			Transform foil = parent.gameObject.transform.Find("Foil");
			if (foil)
			{
				foil.gameObject.SetActive(false);
			}
            parent.cardFlag = CardFlag.Normal;
        }

        parent.summonedAlready = true;
        GameModel.AddAllyWithoutSummoning(parent);
        parent.UpdateAttack();
        parent.MakeReadied();
        targets.Clear();
    }

	public override int AbilityCost()
	{
		return 0;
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
}
