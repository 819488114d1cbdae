/*
 * Defines a Templar ally whose cast can pull an attachment-type ability card from its owner's deck
 * into hand and then reshuffle that deck. While it is in play, it also takes ability cards its
 * owner discards from hand out of the graveyard and puts them back into the deck. StartTargeting
 * moves every matching card to the end of the deck, highlights them and opens the deck view.
 * OnCast then adds the ally, closes the view and, when passives are usable, draws the chosen card.
 * When no matching card exists in a non-empty deck, the card itself is the lone target, and OnCast
 * treats that as choosing nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneralOfUnaxio : SpecificCard {
	public GeneralOfUnaxio(){
	}
	public override void Init() {
		parent.cardName = "General of Unaxio";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.attackType = AttackTypeEnum.Magic;
		parent.castCost = 5;
		parent.attack = 2;
		parent.maxHealth = 6;
	}
	/// <summary>
	/// Active only when GetTargets finds something and passive abilities are allowed for this card;
	/// comparing with a true local is the same as testing the call directly.
	/// </summary>
	public bool OnSummonAbilityActive() {
		bool everyonesTurn = true;
		return GetTargets ().Count > 0 && (GameModel.CheckCanUsePassiveAbilities(parent) == everyonesTurn);
	}
	public override int NumberOfTargets() {
		return OnSummonAbilityActive () ? 1 : 0;
	}
	public override bool CanBeCanceled() {
		return true;
	}
	/// <summary>
	/// Walks the deck that GameModel exposes, index by index, and keeps the cards that
	/// IsValidAbilityTarget accepts.
	/// </summary>
	List<QuasaRelCard> GetSeekTargets() {
		List<QuasaRelCard> potentialTargets = new List<QuasaRelCard> ();
		for(int a = 0; a < GameModel.DeckCount(); a++) {
			QuasaRelCard ally = GameModel.GetDeck(a);
			if(IsValidAbilityTarget(ally)){
				potentialTargets.Add (ally);
			}
		}
		return potentialTargets;
	}
	static bool IsValidAbilityTarget(QuasaRelCard check) {
		return check.cardType == CardTypeEnum.Ability && check.cardSubType == CardSubTypeEnum.Attachment;
	}
	public override List<QuasaRelCard> GetTargets() {
		//return ability cards that are hidden in the deck
		List<QuasaRelCard> potential = GetSeekTargets ();
		// Fallback: with no matching card but a non-empty deck, the card itself is offered so
		// targeting still proceeds. With an empty deck the list stays empty and NumberOfTargets
		// returns 0.
		if (potential.Count == 0) {
			if (GameModel.DeckCount () > 0) { 
				potential.Add (parent);
			}
		}
		return potential;
	}
	public override void StartTargeting() {
		ClearTargets ();
		GameModel.UnhighlightCards ();
		GameModel.SetGameState (GameState.GameStateType.target);
		
		List<QuasaRelCard> newDeck = new List<QuasaRelCard>();
		for(int a = 0; a < GameModel.DeckCount(); a++) {
			QuasaRelCard card = GameModel.GetDeck(a);
			if(IsValidAbilityTarget(card)){ //move valid target cards to bottom of deck
				newDeck.Add (card);
				GameModel.RemoveDeck(card);
				// RemoveDeck shifts later cards down one index, so the index steps back to recheck
				// that slot. For a deck [X, A1, A2, Y], removing A1 at index 1 leaves A2 at index
				// 1, and A2 is examined next.
				a--;
			}
		}
		// Re-added in the order they were found, so the matching cards keep their relative order.
		for(int a = 0; a < newDeck.Count; a++) {
			GameModel.AddDeck(newDeck[a]);
		}
		
		// Highlights are computed after the reorder, so they come from the new deck order.
		GameModel.gameData.highlightedCards = GetSeekTargets ();
		DeckListDisplay.abilityCard = parent;
		DeckListDisplay.ShowDeck(parent.ownerSide);

	}
	public override void OnCast() {
		GameModel.AddAlly (parent);
		DeckListDisplay.CloseDeck();
		// The ally is added even when passives are blocked; only the draw and the shuffle are
		// skipped.
		if(!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return;
		}
		// Excluding parent ignores the placeholder target. When the hand is full, the chosen card
		// stays in the deck and is shuffled with it.
		if (targets.Count > 0 && GameModel.HandCount () < GameModel.MaxHandSize() && targets[0] != parent) {
			GameModel.RemoveDeck(targets[0]);
			GameModel.ShowCardForPlayer(targets[0]);
			GameModel.AddHand (targets [0]);
		}
		// The seed is built from game state. For example, decks of 20 and 18 cards and hero health
		// of 25 and 30 give 93.
		int seed = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
		GameModel.ShuffleDeck (GameModel.CurSide (), seed);
		targets.Clear ();
	}
	public override bool DisableDragWhenCast() {
		return true;
	}
	
	public override void OnDiscardFromHand(int theside, QuasaRelCard discardedCard) {
		if(theside != parent.ownerSide) {
			return;
		}
		if(!GameModel.CheckCanUsePassiveAbilities (parent)) {
			return;
		}
		if(discardedCard.cardType != CardTypeEnum.Ability) {
			return;
		}
		// Acts only if the discarded card actually reached the graveyard.
		if(!GameModel.GraveyardContains(discardedCard)) {
			return;
		}
		GameModel.RemoveGraveyard (discardedCard, true);
		int previousSide = GameModel.CurSide ();
		// The deck calls take no side argument, so the current side is switched to the card's
		// owner and restored afterwards.
		GameModel.SetCurSide (discardedCard.ownerSide);
		
		List<QuasaRelCard> deck = new List<QuasaRelCard>();
		// Empties the deck from index 0, then adds the discarded card first and re-adds the rest.
		// The discarded card ends at index 0, with the other cards behind it in their old order.
		while(GameModel.DeckCount() > 0) {
			QuasaRelCard card = GameModel.GetDeck(0);
			deck.Add (card);
			GameModel.RemoveDeck (card);
		}
		GameModel.AddDeck (discardedCard);
		for(int a = 0; a < deck.Count; a++) {
			GameModel.AddDeck(deck[a]);
		}
		GameModel.SetCurSide (previousSide);
	}
}
