/*
 * Adds 1 to the summoning cost of the opposing side's items and abilities while every ally on this
 * card's side is Valnotec.
 */
using UnityEngine;

public class ValnotecTactician : SpecificCard
{
    public ValnotecTactician() : base()
    {
        // no-op
    }

    public override void Init()
    {
        parent.cardName = "Valnotec Tactician";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Valnotec;
        parent.castCost = 4;
        parent.attack = 4;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Claw;
    }

    bool AllAlliesAreValnotec()
    {
        // With no allies on the side the loop never runs and the result is true.
        for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i ++)
        {
            if (GameModel.GetAlly(parent.ownerSide, i).cardSubType != CardSubTypeEnum.Valnotec)
            {
                return false;
            }
        }
        return true;
    }

    public override int GetSummoningCostIncrease(QuasaRelCard card)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }
        // Allies and other card types are unaffected; with this card and another Valnotec ally as
        // its side's only allies, an opposing item costing 2 gets an increase of 1.
        if (card.cardType != CardTypeEnum.Ability && card.cardType != CardTypeEnum.Item)
        {
            return 0;
        }
        if (card.ownerSide == parent.ownerSide)
        {
            return 0;
        }
        if (!AllAlliesAreValnotec())
        {
            return 0;
        }


        return 1;

    }
}
