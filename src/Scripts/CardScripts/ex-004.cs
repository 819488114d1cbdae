/*
 * Defines an ally with an optional summon effect that destroys a cheap enemy item. NumberOfTargets
 * asks for one target only when OnSummonAbilityActive holds, and OnCast then branches on whether a
 * target was picked.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArtfulSquire : SpecificCard
{

    public ArtfulSquire()
    {
    }

    public override void Init()
    {
        parent.cardName = "Artful Squire";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 2;
        parent.maxHealth = 5;
    }

    /// <summary>
    /// True only when at least one eligible item exists and this card's passive abilities are
    /// currently usable.
    /// </summary>
    public bool OnSummonAbilityActive()
    {
        bool activeSide = true;

        return ( GetTargets().Count > 0 &&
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

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToEnemy();
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> items = new List<QuasaRelCard>();

        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            QuasaRelCard item = GameModel.GetEnemyItem(i);
            // Eligible items have type Item and a cast cost of 4 or less, so a cost-5 item is
            // skipped.
            if (item.cardType == CardTypeEnum.Item && item.castCost <= 4) items.Add(item);
        }

        return items;
    }

    public override void OnCast()
    {
        // With no target, the card simply joins the allies.
        if (targets.Count == 0 || targets[0] == null)
        {
            GameModel.AddAlly(parent);
            return;
        }

        // The item takes 99 damage, and this card then goes to the graveyard instead of being
        // added as an ally.
        targets[0].Damage(99);
        MoveCastCardToGraveyard();
    }

    public override int NumberOfAbilityTargets()
    {
        return 0;
    }

    public override bool CanUseAbility()
    {
        return false;
    }

}
