/*
 * Runs a multi-step ability card driven by repeated OnCast calls. The first two casts each mill
 * the last card of the enemy deck into the graveyard, or deal 1 empty-deck damage if the deck is
 * empty. After that the card asks for one enemy graveyard target per cast. The first pick goes
 * back to the deck. The second pick also goes back, deals 2 damage, sends the card to the
 * graveyard and resets the state. Pressing Done after a pick instead deals 1 damage. While
 * simulating, OnCast only moves the card to the graveyard.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReduxChannel : SpecificCard {

  /// <summary>
  /// Set once the first graveyard card is returned, so the next targeted cast takes the finishing
  /// branch.
  /// </summary>
  private bool partOneDone = false;
  /// <summary>
  /// Ranges from 0 to 2. At 2 the card switches from milling to targeting the graveyard.
  /// </summary>
  private int millsDone = 0;
  private int cardsMoved = 0; // if none move, no dmg at the end of mill then.
  
	public ReduxChannel() {
	}

	public override void Init () {
	  parent.cardName = "Redux Channel";
	  parent.rarity = RarityEnum.Common;
	  parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override int NumberOfTargets () {
		return (millsDone < 2) ? 0 : 1;
	}
	
	public override bool IsSummonedAbilityTargeted() {
		return true;
	}
	
	/// <summary>
	/// The list is empty except at exactly two mills. After a reset it is empty again.
	/// </summary>
	public override List<QuasaRelCard> GetTargets () {
		List<QuasaRelCard> ret = new List<QuasaRelCard>();
		if (millsDone == 2) {
			// moving stuff from GY to deck
			for (int i = 0; i < GameModel.EnemyGraveyardCount(); i++) {
				QuasaRelCard eGY = GameModel.GetEnemyGraveyard(i);
				ret.Add (eGY);
			}
		}
		return ret;
	}
	
	/// <summary>
	/// Because ShowDoneInsteadOfCancel is true, this runs when the player stops early. One returned
	/// card gives 1 damage, against 2 when both picks are made.
	/// </summary>
	public override bool OnCanceled () {
		partOneDone = false;
		if (cardsMoved > 0) {
		  GameModel.GetEnemyHero().Damage(1, 0f, GameModel.GetHero());
		}
		MoveCastCardToGraveyard();
		millsDone = 0;
		cardsMoved = 0;
		return false;
	}
	
	public override bool ShowDoneInsteadOfCancel() {
		return true;
	}

	public override void StartTargeting () {
		ClearTargets ();
		if (!partOneDone && millsDone < 2) {
			MoveToCastPosition();
		}
	}

	public override void OnCast () {
		if (!GameModel.isSimulating) {
			GraveyardListDisplay.CloseGraveyard();
			if (!partOneDone && millsDone < 2) {
				QuasaRelCard eCardToMove = null;
				if (GameModel.EnemyDeckCount() > 0) {
					// The card at index EnemyDeckCount() - 1 is the one milled.
					eCardToMove = GameModel.GetEnemyDeck(GameModel.EnemyDeckCount() - 1);
					GameModel.RemoveDeck(eCardToMove);
					GameModel.AddGraveyard(eCardToMove);
				} else {
					// do 1 damage if deck count is 0
					GameModel.GetEnemyHero().Damage(1, 0f, null, false, true, AttackTypeEnum.EmptyDeck);
				}
				if (eCardToMove != null) {
					// For sides numbered 0 and 1, 1 - CurSide() names the opposing side.
					GameModel.OnDiscardFromDeck(1 - GameModel.CurSide(), eCardToMove);
				}
				GameController.queuedClickedCard = parent;

				millsDone++;
				if (millsDone <= 2) {
					GameController.prevClickedCard = parent;
				}
			}
			else if (!partOneDone && millsDone == 2) {
				// object moving.
				GameModel.RemoveGraveyard(targets[0], true);
				GameModel.AddDeck(targets[0]);
				partOneDone = true;
				if (GameController.queuedClickedCard != null) {
					GameController.prevClickedCard = parent;
				} else {
					GameController.queuedClickedCard = parent;
				}
				cardsMoved++;
			}
			else {
				GameModel.RemoveGraveyard(targets[0], true);
				GameModel.AddDeck(targets[0]);
				cardsMoved++;
				partOneDone = false;
				if (cardsMoved > 0) {
					GameModel.GetEnemyHero().Damage(2, 0f, GameModel.GetHero());
				}
				MoveCastCardToGraveyard ();
				millsDone = 0;
				cardsMoved = 0;
			}
		} else {
			// No counters change here, so a simulated cast never advances the sequence.
			MoveCastCardToGraveyard();
		}

		// Cleared after every cast so that targets[0] on the next cast is the newly chosen card.
		targets.Clear ();
	}
	
	public override bool CanCast () {
		return true;
	}
}
