using System.Collections.Generic;
using UnityEngine;
#if !UNITY_IOS && !UNITY_ANDROID && !UNITY_WP_8_1 && !UNITY_WSA && !UNITY_WINRT
using System.Runtime.Serialization.Json;
#endif

// !CNUM! 180 Charred Cowl of the Damned
public class CharredCowlOfTheDamned : SpecificCard
{
    private List<QuasaRelCard> alliesToRevive = new List<QuasaRelCard>();
    private List<QuasaRelCard> alliesToReady = new List<QuasaRelCard>();

	public CharredCowlOfTheDamned()
	{
	}

	public override void Init()
	{
		parent.cardName = "Charred Cowl of the Damned";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Dark;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 6;
		parent.defense = 1;
		parent.durability = 6;
	}

    // check if the card can be cast
    public override bool CanCast()
    {
        return true;
    }

    // when undead ally is destroyed, put into list to be revived - only if not on fire
    public override void OnDestroyed(QuasaRelCard card)
    {
        if (card.cardType != CardTypeEnum.Ally)
        {
            return;
        }
        if (parent.ownerSide != card.ownerSide)
        {
            return;
        }
        if (card.cardSubType != CardSubTypeEnum.Undead)
        {
            return;
        }
        if (card.isOnFire)
        {
            return;
        }

        alliesToRevive.Add(card);
    }

    public override void OnEnterGraveyard(QuasaRelCard check)
    {
        if (!alliesToRevive.Contains(check))
        {
            return;
        }

        if (GameModel.GraveyardContains(check))
        {
            check.RemoveAttachCards();
            GameModel.RemoveGraveyard(check, true);
            check.summonedAlready = true;
            GameModel.AddAllyWithoutSummoning(check);
            check.revived = true;
            check.revivedBy = parent;
            alliesToReady.Add(check);
        }

        alliesToRevive.Remove(check);
    }

    public override void OnTurnStart()
    {
        for (int a = 0; a < alliesToReady.Count; a++)
        {
            alliesToReady[a].MakeReadied();
        }

        alliesToReady.Clear();
    }
}
