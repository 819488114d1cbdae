/*
 * On summon it may destroy one of its own side's attachments or a targetable item or ability, and
 * gains haste when the chosen card could be destroyed. OnSummonAbilityActive gates
 * NumberOfTargets, OnCast records usedAbility and CheckHasHaste reads it.
 */
using UnityEngine;
using System.Collections.Generic;

public class RavagerZealot : SpecificCard
{
    private bool usedAbility;

    public RavagerZealot() : base()
    {
        // no-op
    }

    public override void Init()
    {
        parent.cardName = "Ravager Zealot";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Ravager;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 3;
    }

    public bool OnSummonAbilityActive()
    {
        bool check = true;
        return GetTargets().Count > 0 && GameModel.CheckCanUsePassiveAbilities(parent) == check;
    }

    public override int NumberOfTargets()
    {
        return OnSummonAbilityActive() ? 1 : 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> list = new List<QuasaRelCard>();

        list = GetTargets_AllAttachments(parent);

        // Drops attachments owned by the other side; i is stepped back after each removal so the
        // element that shifts into slot i is not skipped.
        for (int i = 0; i < list.Count; i ++)
        {
            QuasaRelCard card = list[i];
            if (card.ownerSide != parent.ownerSide)
            {
                list.Remove(card);
                i--;
            }
        
        }

        for (int i = 0; i < GameModel.ItemsCount(); i ++)
        {
            QuasaRelCard item = GameModel.GetItem(i);
            // Only item or ability cards from the item list that this ally can target are added.
            if (item.cardType == CardTypeEnum.Item || item.cardType == CardTypeEnum.Ability)
            {
                if (item.CanBeTargetedBy(parent))
                {
                    list.Add(item);
                }
            }
        }
        
        return list;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override bool CanCast()
    {
        return true;
    }

    public override void OnCast()
    {
        // The flag is reset on each cast, and destroyability is checked before the 99 damage, so
        // haste depends on the target as it was when chosen.
        usedAbility = false;
        if (targets.Count > 0 && GameModel.CheckCanItemBeDestroyed(targets[0]))
        {
            usedAbility = true;
        }
        GameModel.AddAlly(parent);

        if (targets.Count > 0)
        {
            targets[0].Damage(99);
        }
        targets.Clear();
    }

    public override bool CheckHasHaste(QuasaRelCard card)
    {
        bool check = true;
        // Haste is granted only to this ally itself, never to other cards that ask.
        if (card != parent)
        {
            return false;
        }
        return usedAbility == check;
    }
}
