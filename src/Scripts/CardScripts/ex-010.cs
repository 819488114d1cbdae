/*
 * Defines an ally that grows with its attachments and, when destroyed, sends eligible attached
 * cards back to hand. Its attack and health each rise by the attachment count. The attach and
 * detach hooks call UpdateAttack and UpdateHealth so those values are recomputed.
 */
using UnityEngine;

public class RadiantWisp : SpecificCard
{
    public RadiantWisp()
    {
    }

    public override void Init()
    {
        parent.cardName = "Radiant Wisp";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Homunculus;
        parent.attackType = AttackTypeEnum.Electric;
        parent.castCost = 3;
        parent.attack = 1;
        parent.maxHealth = 4;
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }

        if (card != parent)
        {
            return 0;
        }

        // Three attached cards give +3 attack here and +3 health below.
        return parent.AttachedCardsCount();
    }

    public override int GetHealthValueChange(QuasaRelCard card)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return 0;
        }

        if (card != parent)
        {
            return 0;
        }

        return parent.AttachedCardsCount();
    }

    public override void OnCardAttached(QuasaRelCard attachedCard)
    {
        // Unlike the detach hook, this one does not check where the card was attached, so any
        // attachment triggers a recount.
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }

        parent.UpdateAttack();
        parent.UpdateHealth();
    }

    public override void OnCardDetached(QuasaRelCard attachedTo, QuasaRelCard removed, bool dontKill, int sideBeforeGraveyard)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }

        if( attachedTo != parent)
        {
            return;
        }

        parent.UpdateAttack();
        parent.UpdateHealth();
    }

    public override void OnDestroyed(QuasaRelCard check)
    {
        if (check != parent) return;
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) return;

        for (int i = 0; i < parent.attachedCards.Count; i++ )
        {
            QuasaRelCard crystal = parent.attachedCards[i];
            // Only cards on this card's side return, and only while that side's hand is below its
            // maximum. Card 126 of the Crystals set stays behind.
            if (crystal.ownerSide == parent.ownerSide && GameModel.HandCount(parent.ownerSide) < GameModel.MaxHandSize(parent.ownerSide) && !crystal.IsCardNumber(126,CardSet.Crystals))
            {
                crystal.ReturnToHand(false);
                // Stepping the index back re-checks the same slot. This keeps the scan from
                // skipping a card if the return takes it out of attachedCards.
                i--;
            }
        }
    }
}
