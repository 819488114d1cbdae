/*
 * A 3/3 ally whose summon returns one non-steadfast ally to the hand of the side that originally
 * owned it, then renews 2 resources. GetTargets filters candidates by the room left in that side's
 * hand, and OnCast restores the ally's original owner before putting it in hand.
 */
using System.Collections.Generic;
using UnityEngine;

public class SlingbladeDemon : SpecificCard
{
    public SlingbladeDemon()
    {
    }

    public override void Init()
    {
        parent.cardName = "Slingblade Demon";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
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
        return (OnSummonAbilityActive()) ? 1 : 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> list = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            var ally = GameModel.GetAlly(i);
            if (GameModel.CheckHasSteadfast(ally))
            {
                continue;
            }
            
            // Allies this side owns use HandCount() - 1 < MaxHandSize(): with a maximum of 7, a
            // hand of 7 still qualifies but 8 does not. Allies owned by the other side need
            // strictly fewer cards than that side's maximum.
            if (ally.originalOwner == parent.ownerSide && GameModel.HandCount() - 1 < GameModel.MaxHandSize())
            {
                list.Add(ally);
            }

            if (ally.originalOwner != parent.ownerSide && GameModel.HandCount(ally.originalOwner) < GameModel.MaxHandSize(ally.originalOwner))
            {
                list.Add(ally);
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
        return CanCastOnlyOneAlly();
    }

    public override void OnCast()
    {
        GameModel.AddAlly(parent);
        if (targets.Count > 0)
        {
            GameModel.RemoveAlly(targets[0]);
            // The controlling side is saved before ownership is reset, then passed to ResetCard.
            int ownerSide = targets[0].ownerSide;
            targets[0].ownerSide = targets[0].originalOwner;
            GameModel.AddHand(targets[0]);
            targets[0].ResetCard(true, ownerSide);
            GameModel.RenewResources(2);
        }
        
    }
}
