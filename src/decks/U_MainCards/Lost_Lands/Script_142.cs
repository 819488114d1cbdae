/*
 * Makes a Neutral attachment that targets one friendly Homunculus ally not already holding a copy
 * of this card. On cast it attaches itself, refreshes the ally's attack and health, and draws a
 * card for its owner. While attached, the three value hooks give that ally +1 health, +1 attack
 * and steadfast.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpontaneousGrowth : SpecificCard
{

    public override void Init()
    {
        parent.cardName = "Spontaneous Growth";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 2;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override bool CanCast()
    {
        // Casting is allowed only when GetTargets finds at least one eligible Homunculus.
        if (GetTargets().Count == 0)
        {
            return false;
        }

        return true;
    }


    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> valid = new List<QuasaRelCard>();
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            bool found = false;
            QuasaRelCard card = GameModel.GetAlly(i);
            for (int j = 0; j < card.attachedCards.Count; j++)
            {
                // Copies are matched by card number and set, so any copy already attached, not
                // just this instance, rules the ally out.
                if (card.attachedCards[j].cardNumber == parent.cardNumber && card.attachedCards[j].cardSet == parent.cardSet)
                {
                    found = true;
                }
            }
            if (!found && card.CanBeTargetedBy() && card.cardSubType == CardSubTypeEnum.Homunculus)
            {
                valid.Add(card);
            }
        }
        return valid;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override void OnCast()
    {
        // The card is attached first, so the +1/+1 from the hooks below is included when attack
        // and health are recomputed.
        targets[0].AttachCard(parent);

        targets[0].UpdateAttack();
        targets[0].UpdateHealth();
        GameModel.Draw(parent.ownerSide);

        targets.Clear();
    }

    public override int GetHealthValueChange(QuasaRelCard card)
    {
        // Only the ally this card is attached to gets the bonus; every other card gets 0.
        if (card != parent.attachedTo)
        {
            return 0;
        }
        return 1;
    }

    public override int GetAttackValueChange(QuasaRelCard card)
    {
        if (card != parent.attachedTo)
        {
            return 0;
        }
        return 1;
    }

    public override bool CheckHasSteadfast(QuasaRelCard check)
    {
        if (check != parent.attachedTo)
        {
            return false;
        }
        return true;
    }
}
