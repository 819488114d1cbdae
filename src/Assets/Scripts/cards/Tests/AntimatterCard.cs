/*
 * Implements an artifact item whose ability takes two uses: the first snapshots the hand, draws
 * two cards and sets partOneDone, and the second discards one chosen target among the cards not in
 * that snapshot, which are the ones just drawn. partOneDone decides both how many targets are
 * requested and which checks CanUseAbility applies. It is cleared after the discard and at each
 * turn start, so a sequence left unfinished begins again at the draw. handCards is filled only by
 * the first use and read by GetAbilityTargets during the second.
 */
using System.Collections.Generic;

public class AntimatterCard : SpecificCard
{
    /// <summary>
    /// True between the draw half and the discard half of the ability.
    /// </summary>
    private bool partOneDone;
	/// <summary>
	/// Hand contents from before the draw; GetAbilityTargets excludes these so only newly drawn
	/// cards can be discarded.
	/// </summary>
	private List<QuasaRelCard> handCards;

    public AntimatterCard()
    {
    }

    public override void Init()
    {
        parent.cardName = "Antimatter";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Elemental;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 2;
    }

    public override void OnTurnStart()
    {
        partOneDone = false;
    }

    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override bool CanBeCanceled()
    {
        return false;
    }

    public override int NumberOfAbilityTargets()
    {
        if (GameModel.isSimulating)     //  can't target with the computer because the simulation
        {                               //  doesn't handle the targeting (user interaction)
            return 0;
        }
        
        // The first phase needs no target because the draw happens immediately.
        if (!partOneDone)
        {
            return 0;
        }
        
        return 1;
    }

    public override bool CanUseAbility()
    {
        if (GameModel.isSimulating)     //  can't target with the computer because the simulation
        {                               //  doesn't handle the targeting (user interaction)
            return false;
        }

        if (!partOneDone)   //  can only draw 2 if there is room in the hand and enough cards in the deck
        {
            // Both draws need room: with a max hand size of 8, a hand of 7 fails because 7 > 6,
            // while a hand of 6 passes.
            if (GameModel.HandCount() > GameModel.MaxHandSize() - 2)
            {
                return false;
            }

            if (GameModel.DeckCount() < 2)
            {
                return false;
            }
        }

        return true;
    }                    

    public override void StartTargeting()
    {
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> returnList = new List<QuasaRelCard>();

        for (int i = 0; i < GameModel.HandCount(); i++)     //  only cards in hand that were just drawn
        {
            // Membership is tested against the snapshot, so any card held before the draw is
            // skipped.
            if (!handCards.Contains(GameModel.GetHand(i)))
            {
                returnList.Add(GameModel.GetHand(i));
            }
        }

        return returnList;
    }

    public override void OnUseAbility()
    {
        if (!partOneDone)
        {
            // Rebuilt on every first use, so the snapshot always reflects the hand at that moment.
            handCards = new List<QuasaRelCard>();
			
            for (int i = 0; i < GameModel.HandCount(); i++)
            {
                handCards.Add(GameModel.GetHand(i));
            }
		
            GameModel.Draw(parent.ownerSide);
            GameModel.Draw(parent.ownerSide);

            partOneDone = true;
            // partOneDone is already true when this card becomes the queued click, so the
            // follow-up use takes the one-target discard branch.
            GameController.queuedClickedCard = parent;
        }
        else
        {
            // The card leaves the hand before going to the graveyard, and discard handlers are
            // then notified for the current side.
            GameModel.RemoveHand(targets[0]);
            GameModel.AddGraveyard(targets[0]);
            GameModel.OnDiscardFromHand(GameModel.CurSide(), targets[0]);

            partOneDone = false;
        }
    }
}
