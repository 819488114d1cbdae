/*
 * Makes a Neutral artifact item that uses shadow energy and grants ambush to its own side's Aldmor
 * allies. For 1 shadow energy its ability marks one targetable enemy ally, and that ally's attack
 * gets -999 unless it is immune to shadow abilities. The mark is cleared at the next turn start or
 * when the marked card is reset.
 */
using System.Collections.Generic;
using UnityEngine;

public class DisruptorField : SpecificCard
{
    /// <summary>
    /// The enemy ally whose attack is being reduced; null when no mark is active.
    /// </summary>
    QuasaRelCard usedOn;

    public override void Init()
    {
        parent.cardName = "Disruptor Field";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 4;
        parent.usesShadowEnergy = true;
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCameraToEnemy();
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> valid = new List<QuasaRelCard>();

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            QuasaRelCard ally = GameModel.GetEnemyAlly(i);
            if (ally.CanBeTargetedBy(parent))
            {
                valid.Add(ally);
            }
        }
        return valid;
    }

    public override void OnUseAbility()
    {
        usedOn = targets[0];
        // Attack is recomputed right after marking, so GetAttackValueChange's -999 applies at
        // once.
        usedOn.UpdateAttack();
    }

    public override void OnTurnStart()
    {
        usedOn = null;
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (usedOn != card)
        {
            return 0;
        }

        // An immune target keeps its full attack, though it stays marked until the mark is
        // cleared.
        if (usedOn.cardScript.IsImmuneToShadowAbilities())
        {
            return 0;
        }

        // Example: a 4 attack ally gets -999, which takes its computed attack far below zero
        // before any limit the attack calculation applies.
        return -999;
    }

    public override void OnCardReset(QuasaRelCard card)
    {
        if (card == usedOn)
        {
            usedOn = null;
        }
    }

    public override bool CheckHasAmbush(QuasaRelCard check)
    {
        if (check.ownerSide != parent.ownerSide)
        {
            return false;
        }
        if (check.cardType != CardTypeEnum.Ally || check.cardSubType != CardSubTypeEnum.Aldmor)
        {
            return false;
        }
        return true;
    }
}
