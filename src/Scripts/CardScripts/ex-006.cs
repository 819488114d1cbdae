/*
 * Defines an ally that, when cast with a target, suppresses the passive abilities of one enemy
 * ally. OnCast records that ally in usedOn, and CheckCanUsePassiveAbilities reports false for it.
 * The reference is dropped at turn start, when this card is killed, or when the target is reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class LayarianDiplomat : SpecificCard
{
    /// <summary>
    /// Holds the enemy ally whose passives are switched off, or null when there is none.
    /// </summary>
    QuasaRelCard usedOn = null;

    public LayarianDiplomat()
    {
    }

    public override void Init()
    {
        parent.cardName = "Layarian Diplomat";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 2;
        parent.attack = 2;
        parent.maxHealth = 2;
    }

    public bool OnSummonAbilityActive()
    {
        bool activeSide = true;
        return (GetTargets().Count > 0 &&
                GameModel.CheckCanUsePassiveAbilities(parent) == activeSide);
    }

    public override int NumberOfTargets()
    {
        return (OnSummonAbilityActive()) ? 1 : 0;
    }

    public override bool CanCast()
    {
        return true;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_EnemyAllies();
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToEnemy();
    }

    public override void OnCast()
    {
        GameModel.AddAlly(parent);

        if (targets.Count == 1)
        {
            usedOn = targets[0];

            // The target's attack and health are recomputed right away, so they reflect its
            // disabled passives.
            usedOn.UpdateAttack();
            usedOn.UpdateHealth();
        }
    }

    public override bool CheckCanUsePassiveAbilities(QuasaRelCard check)
    {
        if (check == usedOn)
        {
            // If this card's own passives are suppressed, its effect lapses and the target's
            // passives work again.
            if (!GameModel.CheckCanUsePassiveAbilities(parent))
            {
                return true;
            }

            return false;
        }

        return true;
    }

    public override void OnTurnStart()
    {
        usedOn = null;
    }

    public override void OnKilled()
    {
        usedOn = null;
    }

    public override void OnCardReset(QuasaRelCard card)
    {
        if (card == usedOn)
        {
            usedOn = null;
        }
    }
}
