/*
 * Makes a Neutral artifact item that uses shadow energy. Its ability costs 4 and deals 4 damage to
 * one chosen target. The target can be any friendly target from GetTargets_AllFriendly, the enemy
 * hero, or any targetable enemy ally.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShadowCannon : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Shadow Cannon";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 5;
        parent.usesShadowEnergy = true;
    }

    public override int AbilityCost()
    {
        return 4;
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

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> valid = GetTargets_AllFriendly();
        // The enemy hero is added only when it exists and can be targeted.
        if (GameModel.GetEnemyHero() != null && GameModel.GetEnemyHero().CanBeTargetedBy())
        {
            valid.Add(GameModel.GetEnemyHero());
        }

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            if (GameModel.GetEnemyAlly(i).CanBeTargetedBy())
            {
                valid.Add(GameModel.GetEnemyAlly(i));
            }
        }
        return valid;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
    }

    public override void OnUseAbility()
    {
        // Damage is credited to this card's own hero.
        targets[0].Damage(4, 0.5f, GameModel.GetHero(parent));
        targets.Clear();
    }
}
