/*
 * Defines a neutral artifact that, while in the item row, adds 1 to the summoning cost of allies
 * and items whose castCost is 5 or more. For example, castCost 4 adds 0 and castCost 5 adds 1,
 * while other card types always add 0.
 */
using UnityEngine;

public class TollBridgeCard : SpecificCard
{

    public TollBridgeCard()
    {

    }
    override public void Init()
    {
        parent.cardName = "Toll Bridge";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 4; 

   
    }

    override public bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    override public void OnCast()
    {
        GameModel.AddItem(parent);
    }

    override public int GetSummoningCostIncrease(QuasaRelCard card)
    {
        if (card.cardType != CardTypeEnum.Ally && card.cardType != CardTypeEnum.Item)
            return 0;

        if (card.castCost < 5)
            return 0;

        return 1;

    }



}
