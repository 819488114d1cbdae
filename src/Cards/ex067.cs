/*
 * Divine Connection, a Priest attachment ability that attaches to the current hero. While in play,
 * it lowers the cost of its side's other attachments by one. When one of its side's attachments on
 * an ally is detached by that same side and ends up in the graveyard or orphaned, it moves that
 * card into the deck and shuffles this card's side.
 */
using UnityEngine;

public class ex067 : SpecificCard
{
    public ex067()
        : base()
    {
    }

    public override void Init()
    {
        parent.cardName = "Divine Connection";
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Priest;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;

        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        QuasaRelCard ally = GameModel.GetHero();
        // Only one card matching number 67 of the Prophecies set may sit on the hero at once.
        for (int i = 0; i < ally.attachedCards.Count; ++i)
        {
            if (ally.attachedCards[i].IsCardNumber(67, CardSet.Prophecies))
                return false;
        }
        return true;
    }

    public override void OnCast()
    {
        GameModel.GetHero().AttachCard(parent);
    }

    public override int GetSummoningCostIncrease(QuasaRelCard card)
    {
        if (card.cardSubType != CardSubTypeEnum.Attachment)
            return 0;

        if (card.ownerSide != parent.ownerSide)
            return 0;

        if (card == parent)
            return 0;

        return -1;
    }

    public override void OnCardDetached(QuasaRelCard attachedTo, QuasaRelCard removed,
        bool dontKill, int sideBeforeGraveyard)
    {
        // The side value is bit-packed: bit 0 is the acting side and bit 2 is the side owning the
        // detached attachment. For 5 (binary 101), both are 1.
        int doingID = sideBeforeGraveyard & 1;
        int attachDestroyedID = (sideBeforeGraveyard >> 2) & 1;

        // check if card destroyed has the proper subtype
        if (removed.cardSubType != CardSubTypeEnum.Attachment)
            return;

        // check if the attachment belongs to me
        if (attachDestroyedID != parent.ownerSide)
            return;

        // check if the card was attached to an ally
        if (attachedTo.cardType != CardTypeEnum.Ally)
            return;

        // check if the ally's side destroyed the ally
        if (doingID != parent.ownerSide)
            return;

        if (!GameModel.GraveyardContains(removed) && !GameModel.IsCardOrphaned(removed))
            return;

        // Detachments flagged dontKill are ignored, so only a card that was really removed gets
        // returned to the deck.
        if (dontKill)
            return;

        GameModel.RemoveGraveyard(removed, true);
        GameModel.AddDeck(removed);
        int totalCount = GameModel.DeckCount() + GameModel.EnemyDeckCount()
            + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
        GameModel.ShuffleDeck(parent.ownerSide, totalCount);
    }
}
