/*
 * A Ravager ally whose ability costs 3 and destroys one attachment or item with 99 damage. It can
 * be used only when some target exists and another Ravager besides this card is among the allies
 * GameModel lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class ThrissDemolitionist : SpecificCard
{
    public ThrissDemolitionist()
    {
    }

    public override void Init()
    {
        parent.cardName = "Thriss Demolitionist";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Ravager;
        parent.castCost = 5;
        parent.attack = 3;
        parent.maxHealth = 6;
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override bool CanUseAbility()
    {
        if (GetAbilityTargets().Count == 0)
        {
            return false;
        }

        // Example: if this card is the only Ravager, the loop finds nothing and the ability stays
        // blocked.
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            var ally = GameModel.GetAlly(i);
            if (ally != parent && ally.cardSubType == CardSubTypeEnum.Ravager)
            {
                return true;
            }
        }

        return false;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        // Candidates are all attachments, then own items, then enemy items, each item only if this
        // card can target it.
        List<QuasaRelCard> list = GetTargets_AllAttachments(parent);
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            var item = GameModel.GetItem(i);
            if (item.CanBeTargetedBy(parent))
            {
                list.Add(GameModel.GetItem(i));
            }
        }

        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            var item = GameModel.GetEnemyItem(i);
            if (item.CanBeTargetedBy(parent))
            {
                list.Add(GameModel.GetEnemyItem(i));
            }
        }

        return list;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        // Targets can sit on both sides, so the camera shows all of them.
        MoveCameraToAll();
    }

    public override void OnUseAbility()
    {
        targets[0].Damage(99);
    }
}
