/*
 * Defines a neutral Support ability that goes to the item row when cast and is damaged for 99 on
 * the second OnTurnStart call. While it is there, CheckCanUseAbilities returns false for every
 * Hero card and true for any other card, whatever its side.
 */
using UnityEngine;

public class SanctuaryCard : SpecificCard
{
    public int turnCounter;


    public SanctuaryCard()
    {

    }

    override public void Init()
    {
        parent.cardName = "Sanctuary";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Support;
        parent.castCost = 2;
        turnCounter = 0;
    }

    override public void OnCast()
    {
        GameModel.AddItem(parent);
    }



    override public bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    override public void OnTurnStart()
    {
        turnCounter++;

        // The counter goes 1, then 2, and removal happens at exactly 2.
        if (turnCounter == 2)
            parent.Damage(99);
    }

    public override bool CheckCanUseAbilities(QuasaRelCard check)
    {

        if (check.cardType == CardTypeEnum.Hero)
            return false;

        return true;
        


    }


}
