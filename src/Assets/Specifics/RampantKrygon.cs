/*
 * Haste ally with an activated ability costing 1 that picks one other ally on either side, gives
 * it 1 base attack and then deals it 1 damage from this card.
 */
using UnityEngine;
using System.Collections.Generic;

public class RampantKrygon : SpecificCard
{
    public RampantKrygon() : base()
    {
        // no-op
    }

    public override void Init()
    {
        parent.cardName = "Rampant Krygon";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 2;
        parent.maxHealth = 1;
        parent.attackType = AttackTypeEnum.Claw;
        parent.keywords |= KeywordAbilities.Haste;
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
        // Enemy allies are listed before friendly ones; this card itself is left out of the
        // friendly part.
        List<QuasaRelCard> list = new List<QuasaRelCard>();
        
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i ++)
        {
            QuasaRelCard card = GameModel.GetEnemyAlly(i);
            if (card.CanBeTargetedBy(parent))
            {
                list.Add(card);
            }
        }
        for (int i = 0; i < GameModel.AlliesCount(); i ++)
        {
            QuasaRelCard card = GameModel.GetAlly(i);
            if (card != parent && card.CanBeTargetedBy(parent))
            {
                list.Add(card);
            }
        }
        return list;
    }

    public override bool CanUseAbility()
    {
        // The ability is offered only when at least one ally can be targeted.
        return GetAbilityTargets().Count > 0;
    }

    public override void OnUseAbility()
    {
        if (targets.Count > 0)
        {
            // Attack is raised before the damage, so a target with 2 attack and 1 health ends at 3
            // attack and takes 1 damage against its 1 health.
            targets[0].GainBaseAttack(1);
            targets[0].Damage(1, 0, parent);
        }
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    }
}
