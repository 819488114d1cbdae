/*
 * Mage weapon whose 1-cost ability picks one armor or weapon from either side's items that the
 * hero can target, and calls DecreaseDurability on it up to twice. CanUseAbility rebuilds the
 * candidate list, so the ability is offered only while one exists. The chosen card arrives in the
 * inherited targets list, which OnUseAbility reads.
 */
using UnityEngine;
using System.Collections.Generic;

public class StaffOfDisintegration : SpecificCard
{
    public StaffOfDisintegration()
        : base()
    {
    }

    public override void Init()
    {
        parent.cardName = "Staff of Disintegration";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Mage;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Weapon;
        parent.castCost = 4;
        parent.attack = 1;
        parent.durability = 2;
        parent.usesShadowEnergy = true;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        // The camera shows the whole board because candidates can sit on both sides.
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override int AbilityCost()
    {
        return 1;
    }

    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        // This local list shadows the inherited targets field. It only collects candidates and
        // leaves the selection untouched.
        List<QuasaRelCard> targets = new List<QuasaRelCard>();
        QuasaRelCard hero = GameModel.GetHero();
        // The own-side loop does not skip this staff, so it can be its own candidate when
        // targetable.
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            QuasaRelCard check = GameModel.GetItem(i);
            if (check.CanBeTargetedBy(hero))
            {
                if (check.cardSubType == CardSubTypeEnum.Armor || check.cardSubType == CardSubTypeEnum.Weapon)
                {
                    targets.Add(check);
                }
            }
        }
        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            QuasaRelCard check = GameModel.GetEnemyItem(i);
            if (check.CanBeTargetedBy(hero))
            {
                if (check.cardSubType == CardSubTypeEnum.Armor || check.cardSubType == CardSubTypeEnum.Weapon)
                {
                    targets.Add(check);
                }
            }
        }
        return targets;
    }

    public override void OnUseAbility()
    {
        targets[0].DecreaseDurability();

        // The second call happens only if durability is still above zero after the first, so an
        // item the first call brings to zero is not decreased again.
        if (targets[0].durability > 0)
            targets[0].DecreaseDurability();
    }

}
