/*
 * Defines a Valnotec attachment that gives haste to one friendly Valnotec ally that is not already
 * carrying a copy of it. At turn end it returns the host to hand if the hand holds fewer than 7
 * cards and the host is not steadfast; otherwise it only removes itself from the host.
 */
using System.Collections.Generic;

//Target Valnotec ally gains Haste.
//Attached ally returns to your hand and this card is destroyed at the end of the turn.
public class MidnightHowl : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Midnight Howl";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 1;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> cards = new List<QuasaRelCard>();
        
        for(int i = 0; i < GameModel.AlliesCount(); i++)
        {
            bool alreadyTarget = false;
            QuasaRelCard ally = GameModel.GetAlly(i);
            for(int j = 0; j < ally.attachedCards.Count; j++)
            {
                // A copy is matched by card number and set, so one ally never holds two.
                if(ally.attachedCards[j].cardNumber == parent.cardNumber && ally.attachedCards[j].cardSet == parent.cardSet)
                {
                    alreadyTarget = true;
                }
            }
            if(!alreadyTarget && ally.CanBeTargetedBy() && ally.cardSubType == CardSubTypeEnum.Valnotec)
            {
                cards.Add(ally);
            }
        }

        return cards;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override void StartTargeting()
    {
        targets.Clear();

        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override void OnCast()
    {
        targets[0].AttachCard(parent);
    }

    public override bool CheckHasHaste(QuasaRelCard ally)
    {
        return parent.attachedTo == ally;
    }

    public override void OnTurnEnd()
    {
        // HandCount() is called without a side; with 6 cards the host returns, and with 7 it stays
        // and loses the attachment.
        if(GameModel.HandCount() < 7 && !GameModel.CheckHasSteadfast(parent.attachedTo))
        {
            QuasaRelCard attachedTo = parent.attachedTo;
            GameModel.RemoveAlly(attachedTo);
            GameModel.AddHand(attachedTo);
            attachedTo.ResetCard(-1);
        }
        else
        {
            // The host stays in play; only this attachment is taken off.
            parent.attachedTo.RemoveAttachedCard(parent, false);
        }
    }
}
