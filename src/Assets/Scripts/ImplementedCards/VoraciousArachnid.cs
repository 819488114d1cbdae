/*
 * An Ice ally that grows as allies die and can destroy cheaper enemy allies. Each ally destroyed,
 * on any side, adds 1 base attack while this card is alive and its passives work, which widens the
 * ability's targets: an enemy ally qualifies when its cast cost is below this card's attack. The
 * ability costs 1 and deals 99 damage unless the target is immune to shadow abilities.
 */
using System.Collections.Generic;
using UnityEngine;

public class VoraciousArachnid : SpecificCard
{
    public VoraciousArachnid()
    {
    }

    public override void Init()
    {
        parent.cardName = "Voracious Arachnid";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Homunculus;
        parent.castCost = 3;
        parent.attack = 1;
        parent.maxHealth = 5;
        parent.attackType = AttackTypeEnum.Ice;
        parent.usesShadowEnergy = true;
    }

    public override void OnDestroyed(QuasaRelCard card)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }

        if (card.cardType != CardTypeEnum.Ally)
        {
            return;
        }

        // Skips the gain when this card has no health left, for example when it is the one
        // destroyed.
        if (parent.curHealth <= 0)
        {
            return;
        }

        parent.GainBaseAttack(1);
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> list = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            QuasaRelCard enemyAlly = GameModel.GetEnemyAlly(i);
            // Example: with attack 3, enemy allies costing 0 to 2 qualify.
            if (enemyAlly.castCost < parent.attack && enemyAlly.CanBeTargetedBy(parent))
            {
                list.Add(enemyAlly);
            }
        }

        return list;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCameraToEnemy();
    }

    public override bool CanUseAbility()
    {
        if (GetAbilityTargets().Count > 0)
        {
            return true;
        }

        return false;
    }

    public override void OnUseAbility()
    {
        if (!targets[0].cardScript.IsImmuneToShadowAbilities())
        {
            targets[0].Damage(99, 0, parent);
        }
    }

    public override QuasaRelCard AI_PickBestTarget()
    {
        QuasaRelCard result = null;
        // Each target scores cast cost plus current health plus attack, negated on this card's
        // side, and the highest score wins; ties keep the first, and no targets returns null.
        // Example: cost 2, health 3 and attack 1 score 6.
        int num = -9999;
        for (int i = 0; i < GetAbilityTargets().Count; i++)
        {
            QuasaRelCard quasaRelCard = GetAbilityTargets()[i];
            int num2 = quasaRelCard.castCost + quasaRelCard.curHealth + quasaRelCard.attack;
            if (quasaRelCard.ownerSide == parent.ownerSide)
            {
                num2 = -num2;
            }

            if (num2 > num)
            {
                num = num2;
                result = quasaRelCard;
            }
        }

        return result;
    }
}
