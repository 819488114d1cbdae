/*
 * Defines a two-part Valnotec ability driven by the partOneDone flag. The first cast moves a
 * Valnotec ally from the graveyard into the deck and re-registers this card with GameController so
 * that it is targeted again. The second cast moves a graveyard Valnotec ally to hand if allowed
 * and sends this card to the graveyard. Cancelling after part one also sends it to the graveyard
 * and shows Done instead of Cancel, and it cannot be cast while the model is simulating.
 */
using System.Collections.Generic;
using UnityEngine;

public class ValnotecRally : SpecificCard
{
    public override void Init()
    {
        parent.cardName = "Valnotec Rally";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Valnotec;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 1;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }
    
    /// <summary>
    /// Phase flag read by OnCast, OnCanceled and the Done/Cancel choice; it is reset to false
    /// whenever the card finishes.
    /// </summary>
    bool partOneDone = false;

    public override List<QuasaRelCard> GetTargets()
    {
        List<QuasaRelCard> targets = new List<QuasaRelCard>();
        for(int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            QuasaRelCard graveyardCard = GameModel.GetGraveyard(i);
            if(graveyardCard.cardType == CardTypeEnum.Ally && graveyardCard.cardSubType == CardSubTypeEnum.Valnotec)
            {
                targets.Add(graveyardCard);
            }
        }
        return targets;
    }

    public override bool ShowDoneInsteadOfCancel()
    {
        return partOneDone;
    }
    
    public override bool CanBeCanceled()
    {
        if(!partOneDone)
        {
            return true;
        }
        //if this is true, canceling means that we cant do card draw
        return true;
    }
    
    public override bool OnCanceled()
    {
        // Cancelling after part one keeps the deck move and ends the card.
        if(partOneDone)
        {
            partOneDone = false;
            MoveCastCardToGraveyard();
            return false;
        }
        return true;
    }

    public override void StartTargeting()
    {
        ClearTargets();
        MoveToCastPosition();
    }

    public override void OnCast()
    {
        GraveyardListDisplay.CloseGraveyard();
        if(!partOneDone)
        {
            GameModel.RemoveGraveyard(targets[0], true);
            GameModel.AddDeck(targets[0]);

            partOneDone = true;

            // Uses queuedClickedCard if it is free, otherwise prevClickedCard; the next OnCast
            // takes the else branch because partOneDone is now set.
            if(GameController.queuedClickedCard != null)
            {
                GameController.prevClickedCard = parent;
            }
            else
            {
                GameController.queuedClickedCard = parent;
            }
        }
        else
        {
            // The second pick may be refused; the card still ends below.
            if(GameModel.CheckCanReturnToHandFromGraveyard(targets[0]))
            {
                GameModel.RemoveGraveyard(targets[0], true);
                GameModel.AddHand(targets[0]);
            }

            partOneDone = false;
            
            MoveCastCardToGraveyard();
        }
    }
    
    public override bool CanCast()
    {
        if(GameModel.isSimulating)
        {
            return false;
        }
        return GetTargets().Count > 0;
    }
}
