/*
 * An item card whose ability draws three cards from the bottom of its owner's deck, then has the
 * player put two of those new cards back, one pick per call. The first OnUseAbility call snapshots
 * the hand into handCards and draws. Each of the next two calls returns its target to the deck and
 * reshuffles. partOneDone and picked carry the step between calls, and CleanUpWhenNoSecondsLeft
 * finishes the put-backs if time runs out mid-sequence.
 */
using UnityEngine;
using SmartFoxClientAPI.Data;
using System.Collections.Generic;
using SharpUnit;
using HiddenObjective;

public class GlassChaliceOfKnowing : SpecificCard {

    //Variables ======================
    bool partOneDone = false;

    /// <summary>
    /// Cards put back so far in the current sequence; reset to 0 after the second one.
    /// </summary>
    int picked = 0;

    /// <summary>
    /// The hand as it was before the draw; GetAbilityTargets needs it filled by the first
    /// OnUseAbility call.
    /// </summary>
    List<QuasaRelCard> handCards = null;

    //Variables ======================

    public GlassChaliceOfKnowing() {
    }

    public override void Init () {
		parent.cardName = "Glass Chalice of Knowing";
		
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		
		parent.castCost = 2;

        parent.usesShadowEnergy = true;
    }
	
	public override bool CanCast() {
		return CanCastOnlyOneItem();
	}
	
	public override void OnCast () {
		GameModel.AddItem(parent);
	}

    public override int AbilityCost()
    {
        return 2;
    }

    public override bool CanBeCanceled()
    {
        return false;
    }

    /// <summary>
    /// With picked at 0 it returns the first two new cards, and with picked at 1 the first
    /// remaining one, so two go back in total. It then reshuffles, raises the shadow-energy flag
    /// and events, and resets the sequence.
    /// </summary>
    public override bool CleanUpWhenNoSecondsLeft() {
        if (picked < 2)
        {
            QuasaRelCard one = GetAbilityTargets()[0];
            QuasaRelCard two = picked == 0 ? GetAbilityTargets()[1] : null;

            GameModel.RemoveHand(one);
            GameModel.AddDeck(one);


            if (two != null)
            {
                GameModel.RemoveHand(two);
                GameModel.AddDeck(two);
            }


            // Shuffle input built from game state: decks of 20 and 18 with heroes at 30 and 25
            // give 93.
            int shuffleVal = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
            GameModel.ShuffleDeck(parent.ownerSide, shuffleVal);

            GameModel.gameData.usedShadowEnergy = true;

            GameModel.OnCardAbility(GameModel.gameData.attacker);
            GameModel.OnUsedShadowEnergy(GameModel.gameData.attacker);

            partOneDone = false;
            picked = 0;


            return true;
        }

        return false;
    }

    public override int NumberOfAbilityTargets()
    {
        if (GameModel.isSimulating)
        {
            return 0;
        }

        if (!partOneDone)
        {
            return 0;
        }

        return 1;
    }

    /// <summary>
    /// The draw step needs room for three more cards and at least three in the deck: with a maximum
    /// hand of 10, a hand of 7 passes and a hand of 8 fails.
    /// </summary>
    public override bool CanUseAbility()
    {
        if (GameModel.isSimulating)
        {
            return false;
        }

        if (!partOneDone)
        {
            if (GameModel.HandCount() > GameModel.MaxHandSize() - 3)
            {
                return false;
            }

            if (GameModel.DeckCount() < 3)
            {
                return false;
            }
        }

        return true;
    }
	
	public override void StartTargeting() {
		targets.Clear();
	
		MoveToCastPosition();
        MoveCameraToPlayer();
	}

    /// <summary>
    /// New cards still in hand: three after the draw, two after the first pick.
    /// </summary>
    public override List<QuasaRelCard> GetAbilityTargets()
    {
        List<QuasaRelCard> temp = new List<QuasaRelCard>();


        for (int i = 0; i < GameModel.HandCount(); ++i)
        {
            if (!handCards.Contains(GameModel.GetHand(i)))
            {
                temp.Add(GameModel.GetHand(i));
            }
        }

        return temp;
    }

    public override void OnUseAbility()
    {
        if (!partOneDone)
        {
            handCards = new List<QuasaRelCard>();

            for (int i = 0; i < GameModel.HandCount(); ++i)
            {
                handCards.Add(GameModel.GetHand(i));
            }

            GameModel.DrawFromBottom(parent.ownerSide);
            GameModel.DrawFromBottom(parent.ownerSide);
            GameModel.DrawFromBottom(parent.ownerSide);

            partOneDone = true;

            // Queues this card as the clicked card, or stores it as prevClickedCard when a click
            // is already queued.
            if (GameController.queuedClickedCard != null)
            {
                GameController.prevClickedCard = parent;
            }
            else
            {
                GameController.queuedClickedCard = parent;
            }

            // Cleared for the whole sequence; set again after the second pick or by the cleanup.
            GameModel.gameData.usedShadowEnergy = false;
        }
        else
        {
            GameModel.RemoveHand(targets[0]);
            GameModel.AddDeck(targets[0]);

            int shuffleVal = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
            GameModel.ShuffleDeck(parent.ownerSide, shuffleVal);

            ++picked;

            if (picked == 1)
            {
                if (GameController.queuedClickedCard != null)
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
                partOneDone = false;
                picked = 0;

                GameModel.gameData.usedShadowEnergy = true;
            }   
        }
    }
}
