/*
 * Defines a one-durability Rogue artifact, limited by the one-item cast rule, whose ability costs
 * 1 and is usable only after an ally was killed this turn; using it draws two cards for the owner
 * and spends its durability.
 */
using UnityEngine;

public class HitList : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Hit List";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
        parent.durability = 1;
        parent.usesDurability = true;
    }

    //Activate: If an ally was killed this turn, draw 2 cards. -1 DUR

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        return GameModel.gameData.allyWasKilledThisTurn;
    }

    public override void OnUseAbility()
    {
        GameModel.Draw(parent.ownerSide);
        GameModel.Draw(parent.ownerSide);
        parent.DecreaseDurability();
    }
}
