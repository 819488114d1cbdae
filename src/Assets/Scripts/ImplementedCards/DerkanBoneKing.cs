/*
 * An Undead Ice ally that can strike when summoned and can return to its original owner's hand
 * when it dies. Casting offers one target only if passives are usable and at least three Undead
 * cards are in the graveyard, and that target takes 2 Ice damage. Death is handled in two steps:
 * OnDestroyed decides whether the return is allowed and sets returnToHand, then OnEnterGraveyard
 * acts on that flag once the card is actually in the graveyard.
 */
using UnityEngine;

public class DerkanBoneKing : SpecificCard
{
    /// <summary>
    /// Set by OnDestroyed and read by OnEnterGraveyard; stays false until a death that qualifies.
    /// </summary>
    bool returnToHand;

    public DerkanBoneKing()
    {
    }

    public override void Init()
    {
        parent.cardName = "Der'kan, the Bone King";
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Undead;
        parent.castCost = 4;
        parent.attack = 3;
        parent.maxHealth = 4;
        parent.attackType = AttackTypeEnum.Ice;
        returnToHand = false;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneAlly();
    }

    public bool OnSummonAbilityActive()
    {
        bool check = true;
        return GameModel.CheckCanUsePassiveAbilities(parent) == check;
    }

    public override int NumberOfTargets()
    {
        int count = 0;
        if (!OnSummonAbilityActive())
        {
            return 0;
        }

        // Example: two Undead cards in the graveyard give no target; three or more give exactly
        // one.
        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            var card = GameModel.GetGraveyard(i);
            if (card.cardSubType == CardSubTypeEnum.Undead)
            {
                count++;
            }
        }

        if (count >= 3)
        {
            return 1;
        }

        return 0;
    }

    public override void OnCast()
    {
        GameModel.AddAlly(parent);
        if (targets.Count > 0)
        {
            targets[0].Damage(2, 0f, parent, false, false, AttackTypeEnum.Ice);
        }
        
        targets.Clear();
    }    
    
    public override void OnDestroyed(QuasaRelCard card)
    {
        if (card != parent)
        {
            return;
        }

        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }

        // The return happens only when this is the last ally on its controller's side; if any
        // other ally is there, nothing is set.
        if (GameModel.AlliesCount(parent.ownerSide) > 1)
        {
            return;
        }

        int originalSide = parent.originalOwner;
        if (GameModel.HandCount(originalSide) < 7)
        {
            if (!GameModel.CheckCanReturnToHandFromGraveyard(parent))
            {
                return;
            }

            returnToHand = true;
        }
    }

    public override void OnEnterGraveyard(QuasaRelCard check)
    {
        if (check != parent)
        {
            return;
        }
        
        if (!returnToHand)
        {
            return;
        }

        if (GameModel.GraveyardContains(check))
        {

            // If another side controlled it, ownership goes back to the original owner and it
            // returns without a further hand check, since OnDestroyed already checked that owner's
            // hand size.
            if (parent.ownerSide != parent.originalOwner)
            {
                parent.ownerSide = parent.originalOwner;
                GameModel.RemoveGraveyard(parent, true);
                GameModel.AddHand(parent);
                parent.ResetCard(-1);
            }
            else if (GameModel.HandCount(parent.ownerSide) < 7)
            {
                GameModel.RemoveGraveyard(parent, true);
                GameModel.AddHand(parent);
                parent.ResetCard(-1);
            }
            else
            {
                returnToHand = false;
            }

        }
    }
}
