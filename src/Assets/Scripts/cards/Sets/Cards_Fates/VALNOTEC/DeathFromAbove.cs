/*
 * Defines a Valnotec ability with two picks: first a friendly Valnotec ally that is targetable,
 * not disabled and not frozen, then an enemy ally costing 4 or less. GetTargets chooses the list
 * by how many targets are already picked. The finished cast deals 99 damage to the enemy with the
 * friendly ally as the source. CanCast needs an enemy candidate and a non-empty GetTargets list.
 */
using System.Collections.Generic;

public class DeathFromAbove : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Death from Above";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 2;
    }

    public override int NumberOfTargets()
    {
        return 2;
    }

    public override bool CanCast()
    {
        if(GetEnemyTargets().Count == 0)
        {
            return false;
        }
        return GetTargets().Count > 0;
    }

    public override void StartTargeting()
    {
        targets.Clear();

        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    List<QuasaRelCard> GetEnemyTargets()
    {
        List<QuasaRelCard> targets = new List<QuasaRelCard>();
        for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            QuasaRelCard ally = GameModel.GetEnemyAlly(i);
            if(ally.CanBeTargetedBy() && ally.castCost <= 4)
            {
                targets.Add(GameModel.GetEnemyAlly(i));
            }
        }
        return targets;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        // This reads the field targets; the local list declared below shadows it.
        if(targets.Count == 0)
        {
            List<QuasaRelCard> targets = new List<QuasaRelCard>();
            for(int i = 0; i < GameModel.AlliesCount(); i++)
            {
                QuasaRelCard ally = GameModel.GetAlly(i);
                if(ally.CanBeTargetedBy(parent) && !ally.IsDisabled() && !ally.IsFrozen() && ally.cardSubType == CardSubTypeEnum.Valnotec)
                {
                    targets.Add(ally);
                }
            }
            return targets;
        }
        else
        {
            // Asking for the second-step targets also moves the camera.
            MoveCameraToEnemy();
            return GetEnemyTargets();
        }
    }

    public override void OnCast()
    {
        // With only the first pick made, the card goes back to hand and resource slots 0 to
        // castCost-1 (0 and 1 here) each get SetCard(0, current side).
        if(targets.Count == 1)
        {
            GameModel.AddHand(parent);

            targets.Clear();
            for(int i = 0; i < parent.castCost; i++)
            {
                GameModel.GetResource(i).SetCard(0, GameModel.CurSide());
            }
        }
        else
        {
            targets[1].Damage(99, 0.1f, targets[0]);
            targets.Clear();
        
            MoveCastCardToGraveyard();
        }
    }
}
