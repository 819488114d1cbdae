/*
 * Defines a neutral Support ability that uses shadow energy and sits in the item row once cast. It
 * damages itself for 99 on the third OnTurnStart call after casting. While in play it answers the
 * top-card viewing hooks and offers an ability, costing 2, that discards one card from the enemy
 * deck.
 */
using UnityEngine;

public class DarkRevelationsCard : SpecificCard
{
    /// <summary>
    /// OnCast sets this to 0 and each OnTurnStart adds 1, so the count runs 1, 2, 3 and removal
    /// happens at 3.
    /// </summary>
    int turnCounter;


    public DarkRevelationsCard()
    {

    }

    override public void Init()
    {
        parent.cardName = "Dark Revelations";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 1;
        parent.usesShadowEnergy = true;
   
    }

    override public bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    override public void OnCast()
    {
        turnCounter = 0;
        GameModel.AddItem(parent);
    }

    override public void OnTurnStart()
    {
        turnCounter++;

        if (turnCounter == 3)
            parent.Damage(99);
    }

    override public bool CanViewTopCard()
    {

        if (parent.ownerSide == GameModel.PLAYER)
            return false;

        return true;
    }

    override public bool CanViewEnemyTopCard()
    {
        if (parent.ownerSide == GameModel.ENEMY)
            return false;

        return true;
    }



    override public int AbilityCost()
    {
        return 2;
    }

    public override bool CanUseAbility()
    {
        // 1 - ownerSide is the other side; for example, owner 0 checks side 1's deck.
        if (GameModel.DeckCount(1- parent.ownerSide) == 0)
            return false;

        return true;
    }

    override public void OnUseAbility()
    {
        GameModel.DiscardOneCardFromEnemyDeck();
    }




}
