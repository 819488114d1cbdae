/*
 * Defines an ally whose passives, while usable, restrict Haste to its own side and shield it from
 * weak allied attackers.
 */
using UnityEngine;

public class BraxnorianSoldier : SpecificCard
{

    public BraxnorianSoldier()
    {
    }

    public override void Init()
    {
        parent.cardName = "Braxnorian Soldier";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 3;
        parent.maxHealth = 6;
    }


    /// <summary>
    /// Returning true means no restriction. Enemy-side cards lose Haste only while this card's
    /// passives are usable.
    /// </summary>
    public override bool CheckCanUseHaste(QuasaRelCard check)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return true;
        }

        if (check.ownerSide != parent.ownerSide)
        {
            return false;
        }

        return true;
    }

    public override bool CanBeAttackedBy(QuasaRelCard check, QuasaRelCard attacker)
    {

        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return true;
        }

        if (check != parent)
        {
            return true;
        }

        if (attacker.cardType != CardTypeEnum.Ally)
        {
            return true;
        }

        // Only allies with current health of 3 or less are blocked. An ally at 3 health cannot
        // attack this card, but one at 4 can.
        if (attacker.curHealth > 3)
        {
            return true;
        }

        return false;
    }
}
