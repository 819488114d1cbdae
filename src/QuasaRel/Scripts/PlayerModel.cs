/*
 * Holds one player's cards by zone as lists, plus the hero, a hand limit (7 by default) and a
 * cardBack value. The copy constructor rebuilds every zone with new QuasaRelCard copies, and
 * DestroyCardObjects destroys each card's Unity GameObject.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PlayerModel {
	public List<QuasaRelCard> allies = new List<QuasaRelCard>();
	public QuasaRelCard hero;
	public List<QuasaRelCard> items = new List<QuasaRelCard>();
	public List<QuasaRelCard> resources = new List<QuasaRelCard>();
	public List<QuasaRelCard> hand = new List<QuasaRelCard>();
	public List<QuasaRelCard> removed = new List<QuasaRelCard>();
	public List<QuasaRelCard> deck = new List<QuasaRelCard>();
	public List<QuasaRelCard> graveyard = new List<QuasaRelCard>();
	public List<QuasaRelCard> orphanedCards = new List<QuasaRelCard>();
	
	public int maxHandSize = 7;
	public int cardBack;
	public bool canViewTopCard = false;

	public PlayerModel() {
	}

	/// <summary>
	/// Each card is copied with QuasaRelCard's copy constructor. cardBack and orphanedCards are not
	/// carried over, so a copy starts with cardBack 0 and an empty orphanedCards list.
	/// </summary>
	public PlayerModel(PlayerModel copy) {
		maxHandSize = copy.maxHandSize;
		canViewTopCard = copy.canViewTopCard;
		
		if (copy.hero != null)
			hero = new QuasaRelCard(copy.hero);

		for (int i = 0; i < copy.allies.Count; ++i) {
			allies.Add(new QuasaRelCard(copy.allies[i]));
		}
		
		for (int i = 0; i < copy.items.Count; ++i) {
			items.Add(new QuasaRelCard(copy.items[i]));
		}
		
		for (int i = 0; i < copy.resources.Count; ++i) {
			resources.Add(new QuasaRelCard(copy.resources[i]));
		}

		for (int i = 0; i < copy.hand.Count; ++i) {
			hand.Add(new QuasaRelCard(copy.hand[i]));
		}
		
		for (int i = 0; i < copy.deck.Count; ++i) {
			deck.Add(new QuasaRelCard(copy.deck[i]));
		}
		
		for (int i = 0; i < copy.graveyard.Count; ++i) {
			graveyard.Add(new QuasaRelCard(copy.graveyard[i]));
		}

		
		for (int i = 0; i < copy.removed.Count; ++i) {
			removed.Add(new QuasaRelCard(copy.removed[i]));
		}
	}
	
	/// <summary>
	/// Only the scene objects are destroyed; every list keeps its entries. The hero is
	/// null-checked, but list entries are not, and orphanedCards is not visited.
	/// </summary>
	public void DestroyCardObjects() {
		if (hero != null)
			UnityEngine.Object.Destroy(hero.gameObject);

		for (int i = 0; i < allies.Count; ++i)
			UnityEngine.Object.Destroy(allies[i].gameObject);

		for (int i = 0; i < items.Count; ++i)
			UnityEngine.Object.Destroy(items[i].gameObject);
		
		for (int i = 0; i < resources.Count; ++i)
			UnityEngine.Object.Destroy(resources[i].gameObject);

		for (int i = 0; i < hand.Count; ++i)
			UnityEngine.Object.Destroy(hand[i].gameObject);
		
		for (int i = 0; i < deck.Count; ++i)
			UnityEngine.Object.Destroy(deck[i].gameObject);
		
		for (int i = 0; i < graveyard.Count; ++i)
			UnityEngine.Object.Destroy(graveyard[i].gameObject);
		
		for (int i = 0; i < removed.Count; ++i)
			UnityEngine.Object.Destroy(removed[i].gameObject);
	}
}
