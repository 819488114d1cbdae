/*
 * Defines a rare neutral artifact that creates one resource for its owner at the first OnTurnEnd
 * after casting. When killed, it removes that owner's last resource from the game. The gained flag
 * limits creation to one resource, and OnCast clears both flags so each cast starts over.
 */
using UnityEngine;

public class ThoughtfulInvestmentCard : SpecificCard
{
    public bool gained = false;
    public bool removed = false;
    QuasaRelCard resource;


    public ThoughtfulInvestmentCard()
    {

    }

    override public void Init()
    {
        parent.cardName = "Thoughtful Investment";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 3;


    }

    override public bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    override public void OnCast()
    {
        gained = false;
        removed = false;
        GameModel.AddItem(parent);
    }

    override public void OnTurnEnd()
    {

        // Nothing is gained if the card's type is no longer Item.
        if (parent.cardType != CardTypeEnum.Item)
            return;

        if (!gained)
        {
            GameModel.CreateResource(parent.ownerSide);
            gained = true;
        }


    }

    override public bool CallKilledWhenNotLeavingPlay()
    {
        
        return false;
    }

    override public void OnKilled()
    {
        // The last index is used; with 3 resources it is ResourcesCount - 1 = 2.
        GameModel.RemoveFromTheGame(GameModel.GetResource(parent.ownerSide, GameModel.ResourcesCount(parent.ownerSide) - 1), true);

    }




}
