/*
 * Defines a neutral Support ability that stays in the item row until the third OnTurnStart call
 * damages it for 99. Meanwhile CheckHasSteadfast returns true for every ally on the same side as
 * this card.
 */
using UnityEngine;

public class StandFirmCard : SpecificCard
{
    public int turnCounter;


    public StandFirmCard()
    {

    }

    override public void Init()
    {
        parent.cardName = "Stand Firm";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 2;
        // The counter is reset in Init, not in OnCast, so counting starts from when the card was
        // set up.
        turnCounter = 0;
    }

    override public bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    override public void OnCast()
    {
        GameModel.AddItem(parent);
    }

    override public void OnTurnStart()
    {
        turnCounter++;

        if (turnCounter == 3)
            parent.Damage(99);
    }

    public override bool CheckHasSteadfast(QuasaRelCard check)
    {

        if (check.ownerSide != parent.ownerSide)
            return false;

        if (check.cardType != CardTypeEnum.Ally)
            return false;

        return true;


    }




}
