/*
 * On summon it may pick two targets in order: first one of its own side's attachments or a
 * targetable item or ability, then an enemy ally. The first takes 99 damage; the second takes 3
 * Fire damage only if the first could be destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpitfireHound : SpecificCard
{
    public SpitfireHound() : base()
    {
        // no-op
    }

    public override void Init()
    {
        parent.cardName = "Spitfire Hound";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Ravager;
        parent.castCost = 2;
        parent.attack = 1;
        parent.maxHealth = 3;
        parent.attackType = AttackTypeEnum.Fire;
    }

    public bool OnSummonAbilityActive()
    {
        bool check = true;
        return GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == check;
    }

    public override int NumberOfTargets()
    {
        // Active means at least one target exists and passive abilities are usable; then two
        // targets are requested, otherwise none.
        return OnSummonAbilityActive() ? 2 : 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> list = new List<QuasaRelCard>();

        // Which list is returned depends on how many targets are already chosen: none gives the
        // attachment and item list, one or more gives enemy allies.
        if (targets.Count == 0)
        {

            list = GetTargets_AllAttachments(parent);

            // Removes attachments owned by the other side, stepping i back after each removal so
            // no element is skipped.
            for (int i = 0; i < list.Count; i ++)
            {
                QuasaRelCard card = list[i];
                if (card.ownerSide != parent.ownerSide)
                {
                    list.Remove(card);
                    i--;
                }
            
            }

            // check for any items or abilities that might be untarget-able
            for (int i = 0; i < GameModel.ItemsCount(); i ++)
            {
                QuasaRelCard item = GameModel.GetItem(i);
                if (item.cardType == CardTypeEnum.Item || item.cardType == CardTypeEnum.Ability)
                {
                    if (item.CanBeTargetedBy(parent))
                    {
                        list.Add(item);
                    }
                }
            }

        }
        else
        {
            return GetTargets_EnemyAllies();
        }
        return list;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToAll();
    }

    public override bool CanCast()
    {
        return true;
    }

    public override void OnCast()
    {
        GameModel.AddAlly(parent);
        bool items = false;
        // The destroy check runs before the 99 damage, so the second target's Fire damage depends
        // on the first target as chosen, not on what the damage leaves.
        if (targets.Count > 0 && GameModel.CheckCanItemBeDestroyed(targets[0]))
        {
            items = true;
        }

        if (targets.Count > 0)
        {
            targets[0].Damage(99, 0, parent);
        }

        if (targets.Count > 1 && items)
        {
            targets[1].Damage(3, 0, parent, false, false, AttackTypeEnum.Fire);
        }
        targets.Clear();
    }
}
