/*
 * Runs a two-phase ability. The first cast draws three cards, records which cards newly appeared
 * in hand, and queues itself to be cast again. Each later cast discards one chosen drawn card.
 * After two discards the state resets and the card goes to the graveyard. If time runs out first,
 * CleanUpWhenNoSecondsLeft discards the remaining picks itself. partOneDone, picked and targCards
 * carry the state between these calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlimmerOfHope : SpecificCard
{
	/// <summary>
	/// True from the drawing cast until the second discard; it switches NumberOfTargets, CanCast
	/// and OnCast into the discard phase.
	/// </summary>
	bool partOneDone = false;
	/// <summary>
	/// Counts discards made in the discard phase; reaching 2 ends the card, and
	/// CleanUpWhenNoSecondsLeft uses it to decide how many discards remain.
	/// </summary>
	int picked = 0;
	/// <summary>
	/// Holds the cards that appeared in hand during the draws; while it is null, GetTargets returns
	/// an empty list.
	/// </summary>
	List<QuasaRelCard> targCards;

	public GlimmerOfHope()
	{
	}

	public override void Init ()
	{
		parent.cardName = "Glimmer of Hope";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}

	public override bool CanBeCanceled()
	{
		return false;
	}

	public override int NumberOfTargets()
	{
		if(GameModel.isSimulating)
		{
			return 0;
		}

		if(!partOneDone)
		{
			return 0;
		}

		return 1;
	}

	public override bool IsSummonedAbilityTargeted()
	{
		return false;
	}

	public override bool CanCast ()
	{
		if(GameModel.isSimulating)
		{
			return false;
		}
		if(!partOneDone)
		{
			// Leaves room for the draws, e.g. with a maximum of 10 a hand of 8 passes and 9 fails;
			// this check and the deck check apply only before the draws.
			if(GameModel.HandCount() > GameModel.MaxHandSize() - 2)
			{
				return false;
			}
			if(GameModel.DeckCount() < 3)
			{
				return false; //out of cards to draw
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

	public override bool CleanUpWhenNoSecondsLeft()
	{
		if(picked < 2)
		{
			// Discards the picks still owed from the drawn cards left in hand, in hand order: two
			// when none were picked, one after the first pick.
			QuasaRelCard delCard1 = GetTargets()[0];
			QuasaRelCard delCard2 = picked == 0 ? GetTargets()[1] : null;

			GameModel.RemoveHand(delCard1);
			GameModel.AddGraveyard(delCard1);
			GameModel.OnDiscardFromHand(parent.ownerSide, delCard1);

			if(delCard2 != null)
			{
				GameModel.RefreshStatus();

				GameModel.RemoveHand(delCard2);
				GameModel.AddGraveyard(delCard2);
				GameModel.OnDiscardFromHand(parent.ownerSide, delCard2);
			}
			GameModel.OnCardCast(GameModel.gameData.attacker);

			partOneDone = false;
			picked = 0;
			targCards = null;
			MoveCastCardToGraveyard();
			return true; //done with targeting
		}
		return false; //not done
	}

	public override List<QuasaRelCard> GetTargets()
	{
		List<QuasaRelCard> retVal = new List<QuasaRelCard>();
		if(targCards == null)
		{
			return retVal;
		}


		// Walking the live hand keeps only drawn cards not yet discarded, in hand order.
		for(int i=0; i<GameModel.HandCount(); i++)
		{
			if(targCards.Contains(GameModel.GetHand(i)))
			{
				retVal.Add(GameModel.GetHand(i));
			}
		}

		return retVal;
	}


	public override void OnCast()
	{
		if(!partOneDone)
		{
			// Snapshot of the hand so each draw's new cards can be found by comparison.
			List<QuasaRelCard> handBefore = new List<QuasaRelCard>();
			targCards = new List<QuasaRelCard>();

			for(int i=0; i<GameModel.HandCount(); i++)
			{
				handBefore.Add(GameModel.GetHand(i));
			}

			GameModel.Draw(parent.ownerSide);

			for(int i=0; i<GameModel.HandCount(); i++)
			{
				if(!handBefore.Contains(GameModel.GetHand(i)))
				{
					targCards.Add(GameModel.GetHand(i));
				}
			}

			GameModel.Draw(parent.ownerSide);

			for(int i=0; i<GameModel.HandCount(); i++)
			{
				if(!handBefore.Contains(GameModel.GetHand(i)))
				{
					targCards.Add(GameModel.GetHand(i));
				}
			}

			GameModel.Draw(parent.ownerSide);

			for(int i=0; i<GameModel.HandCount(); i++)
			{
				if(!handBefore.Contains(GameModel.GetHand(i)))
				{
					targCards.Add(GameModel.GetHand(i));
				}
			}

			partOneDone = true;

			// Queues this card to be clicked again, or sets it as the previous click when a click
			// is already queued, so the discard phase runs as a further cast.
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
			MoveCameraToAll();
			// Removing the pick here stops it from being offered as a target again.
			targCards.Remove(targets[0]);

			GameModel.RemoveHand(targets[0]);
			GameModel.AddGraveyard(targets[0]);
			GameModel.OnDiscardFromHand(parent.ownerSide, targets[0]);
			picked ++;

			if(picked == 1)
			{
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
				// After the second discard the state is reset, so the next use starts again at the
				// draw phase.
				partOneDone = false;
				picked = 0;
				targCards = null;
				MoveCastCardToGraveyard();
			}
		}
	}



}
