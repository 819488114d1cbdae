/*
 * Defines an attachment ability that is placed on a friendly ally and then supplies bonuses
 * through its hooks. CanCast needs at least one valid attachment target. It also refuses while any
 * of the player's allies already carries a card numbered 123 from the Prophecies set. OnCast
 * attaches this card to targets[0].
 */
using System.Collections.Generic;

using UnityEngine;

public class AssumedCommandCard : SpecificCard
{

    public AssumedCommandCard()
    {
    }

    override public void Init()
    {
        parent.cardName = "Assumed Command";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 3;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override bool CanCast()
    {
        if (GetTargets().Count == 0)
            return false;

        // Every attachment on every ally is scanned, so one match anywhere blocks the cast.
        for (int ctr = 0; ctr < GameModel.AlliesCount(); ctr++)
        {
            QuasaRelCard curCard = GameModel.GetAlly(ctr);

            for (int ctr2 = 0; ctr2 < curCard.attachedCards.Count; ctr2++)
            {
                QuasaRelCard curAttach = curCard.attachedCards[ctr2];

                if (curAttach.cardNumber == 123 && curAttach.cardSet == CardSet.Prophecies)
                    return false;

            }
        }

        return true;
    }

    public override List<QuasaRelCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }


    public override void StartTargeting()
    {
        targets.Clear();
        
        MoveToCastPosition();
       

        MoveCameraToPlayer();


    }

    override public void OnCast()
    {
        targets[0].AttachCard(parent); 
    }

    public override int GetHealthValueChange(QuasaRelCard card)
    {

        // Only the ally this card is attached to gets +1. Every other card gets 0.
        if (card != parent.attachedTo)
            return 0;

        return 1;

    }

    public override bool CheckHasSteadfast(QuasaRelCard check)
    {

        // The check does not look at attachedTo. Any ally on the card's own side passes.
        if (check.ownerSide != parent.ownerSide)
            return false;

        if (check.cardType != CardTypeEnum.Ally)
            return false;

        return true;


    }

}
