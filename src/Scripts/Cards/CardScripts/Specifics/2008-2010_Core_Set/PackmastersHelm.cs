using UnityEngine;
#if !UNITY_IOS && !UNITY_ANDROID && !UNITY_WP_8_1 && !UNITY_WSA && !UNITY_WINRT
using System.Runtime.Serialization.Json;
#endif

// !CNUM! 174 Packmaster's Helm
public class PackmastersHelm : SpecificCard
{
	public PackmastersHelm()
	{
	}

	public override void Init()
	{
		parent.cardName = "Packmaster's Helm";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.durability = 3;
		parent.defense = 1;
	}

    // check if the card can be cast
    public override bool CanCast()
    {
        return true;
    }

    public override void OnTurnEnd()
    {
        for (int a = 0; a < GameModel.AlliesCount(); a++)
        {
            QuasaRelCard ally = GameModel.GetAlly(a);
            if (ally.cardSubType == CardSubTypeEnum.Valnotec)
            {
                ally.GainHealth(1);
            }
        }
    }
}
