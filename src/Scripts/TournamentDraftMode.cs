/*
 * Parses the tournament's packs and finds the player's place in the player list once, at
 * construction. A click in OnMouseUp moves a card from the current pack into the deck, advances to
 * the next pack and sets needsDraw. The next Update then replaces the shown card objects through
 * DrawPack. OnGUI shows the draft's progress and, once the deck is done and has a hero, sends it
 * with the player's index.
 */
using UnityEngine;
using System.Collections.Generic;

// The draft of a draft tournament, drawn inside the DraftMode screen: the player takes one
// card at a time from the tournament's packs, going from pack to pack, and may take one
// hero, who leads the deck. When the packs are empty (or the deck has 30 cards and a hero)
// the deck goes to the tournament.
public class TournamentDraftMode
{
	private const int DECK_SIZE = 30;

	private GameObject manager;
	private List<List<int>> packs = new List<List<int>>();
	private List<int> deck = new List<int>();
	private List<GameObject> cards = new List<GameObject>();
	private int currentPack;
	private int ownIndex;
	private bool needsDraw = true;
	private bool submitted;

	// packs: "card,card,...#card,..."; players: "id:...#id:..." in the tournament's order.
	public TournamentDraftMode(GameObject _manager, string packsString, string playersString)
	{
		manager = _manager;

		// Unparsable numbers are skipped and empty packs dropped, so "1,2#,#3" gives the packs
		// [1,2] and [3].
		string[] packStrings = packsString.Split(new char[] { '#' }, System.StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < packStrings.Length; i++)
		{
			List<int> pack = new List<int>();
			string[] numbers = packStrings[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
			for (int j = 0; j < numbers.Length; j++)
			{
				int cardNumber;
				if (int.TryParse(numbers[j], out cardNumber))
					pack.Add(cardNumber);
			}
			if (pack.Count > 0)
				packs.Add(pack);
		}

		// If no entry matches the player's id, ownIndex stays 0.
		string[] players = playersString.Split('#');
		for (int i = 0; i < players.Length; i++)
		{
			if (players[i].Split(':')[0] == GameManager.Instance.playerId)
			{
				ownIndex = i;
				break;
			}
		}
	}

	public void Update(float deltaTime)
	{
		if (needsDraw)
		{
			needsDraw = false;
			DrawPack();
		}
	}

	public void OnGUI()
	{
		int guiScale = GameManager.GetGUIScale();
		GameManager.GetGUISkin();

		bool hasHero = deck.Count > 0 && IsHero(deck[0]);
		// A deck without a hero can be done when the packs run out, but the OK button below needs
		// a hero, so such a deck is never sent.
		bool done = packs.Count == 0 || (hasHero && deck.Count >= DECK_SIZE);

		GameManager.GUILayoutTopCenter();
		if (submitted)
			GUILayout.Label("Waiting for the tournament...");
		else if (done)
			GUILayout.Label("Your deck: " + deck.Count + " cards");
		else
			GUILayout.Label("Take a card (" + deck.Count + " in your deck" + (hasHero ? ")" : ", no hero yet)"));
		GameManager.GUILayoutTopCenterEnd();

		if (done && hasHero && !submitted)
		{
			GameManager.GUILayoutBottomRight();
			GUILayout.BeginVertical();
			// Setting submitted hides the button and blocks further clicks, so the deck is sent
			// once.
			if (GUILayout.Button("OK") && !GameManager.isServerProcessing)
			{
				GameManager.PressedGUIButton();
				submitted = true;
				GameManager.ChooseTourDeck(GameManager.tid, ownIndex, DeckString());
			}
			GUILayout.Space(20 * guiScale);
			GUILayout.EndVertical();
			GameManager.GUILayoutBottomRightEnd();
		}
	}

	public void OnMouseEnter(GameObject card)
	{
	}

	public void OnMouseOver(GameObject card)
	{
	}

	public void OnMouseDown(GameObject card)
	{
	}

	// A click takes the card.
	public void OnMouseUp(GameObject card)
	{
		if (submitted || packs.Count == 0 || sTween.IsMoving(card))
			return;

		int cardNumber = card.GetComponent<BasicCard>().cardNumberAndSet;
		List<int> pack = packs[currentPack];
		if (!pack.Contains(cardNumber))
			return;

		// The first hero taken goes to index 0. A hero taken while the deck already leads with one
		// leaves the pack but is not added to the deck.
		if (IsHero(cardNumber))
		{
			if (deck.Count > 0 && IsHero(deck[0]))
			{
				// A second hero is only let go when the pack holds nothing else.
				if (pack.Exists(c => !IsHero(c)))
					return;
			}
			else
				deck.Insert(0, cardNumber);
		}
		else
		{
			deck.Add(cardNumber);
		}

		pack.Remove(cardNumber);
		if (pack.Count == 0)
		{
			packs.RemoveAt(currentPack);
			// Stepping back makes the +1 below land on the pack that slid into the removed index.
			// With 3 packs and current 2 removed, the index becomes 1 and then (1+1)%2 = 0.
			currentPack--;
		}
		currentPack = packs.Count == 0 ? 0 : (currentPack + 1) % packs.Count;
		needsDraw = true;
	}

	private void DrawPack()
	{
		for (int i = 0; i < cards.Count; i++)
			BasicCardObjectFactory.DeleteObject(cards[i]);
		cards.Clear();

		if (packs.Count == 0)
			return;

		List<int> pack = packs[currentPack];
		for (int i = 0; i < pack.Count; i++)
		{
			GameObject card = BasicCardObjectFactory.GetObject();
			// Five cards to a row, 40 apart in x, with rows 60 apart in z; card 6 sits at x 40, z
			// -10.
			card.transform.position = new Vector3(80f - (i % 5) * 40, 1, -70 + (i / 5) * 60);
			sTween.rotateTo(card, 0, 0, new Vector3(0, 0, 0));

			BasicCard script = card.GetComponent<BasicCard>();
			script.SetCard(pack[i]);
			script.SetManager(manager);
			cards.Add(card);
		}
	}

	private string DeckString()
	{
		string deckString = string.Empty;
		// A comma-separated list that starts with the hero when one was taken.
		for (int i = 0; i < deck.Count; i++)
			deckString += (i == 0 ? string.Empty : ",") + deck[i];
		return deckString;
	}

	private static bool IsHero(int cardNumberAndSet)
	{
		return QuasaRelCard.GetCardInfo(cardNumberAndSet).cardType == CardTypeEnum.Hero;
	}
}
