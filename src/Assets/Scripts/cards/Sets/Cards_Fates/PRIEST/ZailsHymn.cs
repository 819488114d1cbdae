/*
 * Defines a Priest attachment that, once on an enemy ally, makes CanAttack refuse that ally unless
 * it is immune to enemy attachments. Targets come from the shared enemy-ally attachment helper.
 * OnCast links the card into the host's attachment list and through parent.attachedTo, and Detatch
 * undoes that link. On detach, a host that is still in play and alive, and is neither steadfast
 * nor immune, is reset and put back into its original owner's deck ahead of the cards already
 * there.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZailsHymn : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Zail's Hymn";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_EnemyAllies_ForAttachment();
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();

        MoveToCastPosition();
        MoveCameraToEnemy();
    }

    public override void OnCast()
    {
        // Both links are set because CanAttack and Detatch read parent.attachedTo, not the host's
        // list.
        targets[0].AttachCard(parent);
        parent.attachedTo = targets[0];
    }

    public override bool CanAttack(QuasaRelCard card)
    {
        // Only the host is restricted; every other card may attack.
        if(card != parent.attachedTo)
        {
            return true;
        }
        if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
        {
            return true;
        }
        return false;
    }

    public override void Detatch(bool dontKill, bool parentLeftPlay)
    {
        if(parent.gameObject)
        {
            parent.gameObject.transform.parent = null;
        }

        QuasaRelCard attachedTo = parent.attachedTo;
        attachedTo.attachedCards.Remove(parent);
        if(!dontKill)
        {
            parent.DestroyCard();
        }
        if(GameModel.StillInPlayAndAlive(attachedTo) && !GameModel.CheckHasSteadfast(attachedTo))
        {
            if(GameModel.CheckImmuneToEnemyAttachments(attachedTo))
            {
            }
            else
            {
                attachedTo.ResetCard(-1);
                GameModel.RemoveAlly(attachedTo);
                attachedTo.ownerSide = attachedTo.originalOwner;
                int curSide = GameModel.CurSide();
                // Deck calls work on the current side, so it is switched to the owner here and
                // restored afterwards.
                GameModel.SetCurSide(attachedTo.ownerSide);
                List<QuasaRelCard> addCards = new List<QuasaRelCard>();
                // Empties the deck and rebuilds it with the host first, e.g. [A, B, C] becomes
                // [host, A, B, C].
                while(GameModel.DeckCount() > 0)
                {
                    QuasaRelCard deckCard = GameModel.GetDeck(0);
                    addCards.Add(deckCard);
                    GameModel.RemoveDeck(deckCard);
                }
                GameModel.AddDeck(attachedTo);
                for(int i = 0; i < addCards.Count; i++)
                {
                    GameModel.AddDeck(addCards[i]);
                }
                GameModel.SetCurSide(curSide);
                UpdateHand();
            }
        }
    }
}
