using UnityEngine;
#if !UNITY_IOS && !UNITY_ANDROID && !UNITY_WP_8_1 && !UNITY_WSA && !UNITY_WINRT
using System.Runtime.Serialization.Json;
#endif

// !CNUM! 170 Pride of the Yari
public class PrideOfTheYari : SpecificCard
{
    private bool usedAbility;

	public PrideOfTheYari()
	{
	}

	public override void Init()
	{
		parent.cardName = "Pride of the Yari";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 6;
		parent.durability = 5;
		parent.defense = 2;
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

    // return the number of targets the ability requires
    public override int NumberOfAbilityTargets()
    {
        return 0; 
    }

    // do effect of ability
    public override void OnUseAbility()
    {
        usedAbility = true;

        for (int a = 0; a < GameModel.AlliesCount(); a++)
        {
            GameModel.GetAlly(a).UpdateAttack();   
        }

        parent.DecreaseDurability();
    }

    private int NumberOfFriendlyYari()
    {
        int total = 0;
        for (int y = 0; y < GameModel.AlliesCount(); y++)
        {
            QuasaRelCard yari = GameModel.GetAlly(y);
            if (yari.cardSubType == CardSubTypeEnum.Yari)
            {
                total++;
            }
        }
        return total;
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (!usedAbility)
        {
            return 0;
        }
        if (card.cardType != CardTypeEnum.Ally)
        {
            return 0;
        }
        if (card.cardSubType != CardSubTypeEnum.Yari)
        {
            return 0;
        }
        if (card.ownerSide != parent.ownerSide)
        {
            return 0;
        }
        return NumberOfFriendlyYari() + 1;
    }

    public override void OnTurnEnd()
    {
        usedAbility = false;

        for (int a = 0; a < GameModel.AlliesCount(); a++)
        {
            GameModel.GetAlly(a).UpdateAttack();
        }
    }
}
