/*
 * Opens the deck builder after a new player is made, calls its non-public methods by reflection
 * through Call, and works its immediate-mode buttons by setting GUI.pendingPress and waiting for
 * GUI.drawnLabels. The first test follows a changed deck through saving, a new login and the deal
 * at the start of a match. The second checks which cards CheckCard refuses before and after
 * ResetLibrary. OpenDeckBuilder sets builder, which Call needs.
 */
using System.Collections.Generic;
using System.Reflection;
using SharpUnit;
using UnityEngine;
using UnityEngine.SceneManagement;

// The deck builder in its normal mode, on the player's deck and library from the server
// stand-in. Its cards lie off the screen, so no card objects are made; its steps are called
// as its buttons call them, and its own buttons SAVE the deck.
public class DeckBuilder_Test : ServerTestCase
{
	private DeckBuilder builder;

	private object Call(string method, params object[] args)
	{
		// The lookup finds only non-public instance methods, and it throws AmbiguousMatchException
		// if a name is overloaded. The result comes back boxed, hence the (int) casts at the call
		// sites.
		return typeof(DeckBuilder).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(builder, args);
	}

	// The deck builder of the logged-in player, once started.
	private void OpenDeckBuilder()
	{
		HeaderMenu.Instance.helpViewed.Add(HeaderMenu.HelpID.deckBuilder);
		GameManager.deckBuilderType = GameManager.DeckBuilderTypeEnum.Normal;
		SceneManager.activeScene = "DeckBuilder";
		builder = (DeckBuilder)PlayerLoop.PlaceInScene(typeof(DeckBuilder), "DeckBuilder");
		Prefabs.HeroIcons(builder);
		builder.transform.position = new Vector3(10000, 0, 0);
		FieldInfo started = typeof(DeckBuilder).GetField("started", BindingFlags.Instance | BindingFlags.NonPublic);
		// started is private, so it is read by reflection; the wait also needs
		// HeaderMenu.CanDrawOtherGUI to be true.
		Assert.True(RunUntil(() => (bool)started.GetValue(builder) && HeaderMenu.CanDrawOtherGUI()));
	}

	private static string Sorted(List<int> cards)
	{
		// Sort changes the list it is given, so callers pass a copy when they need the original
		// order.
		cards.Sort();
		return string.Join(",", cards);
	}

	[Test]
	public void TestSavedDeckIsReadBackAfterLoginAndDealt()
	{
		string email = NewPlayer(3);
		List<int> deck = GameManager.GetPlayerDeck();
		// List<int>.Find gives 0 when no library card is outside the deck.
		int added = GameManager.GetPlayerLibrary().Find(c => !deck.Contains(c));
		int removed = deck[1];
		OpenDeckBuilder();

		// Before it is added, the card must pass CheckCard.
		Assert.AreEqual(1, (int)Call("CheckCard", added));
		Call("AddCardToDeck", added);
		Call("RemoveCardFromDeck", removed, true, false);
		GUI.pendingPress = "SAVE";
		// Pressing SAVE brings up the slot labels; once "#1" is drawn, it is pressed.
		Assert.True(RunUntil(() => GUI.drawnLabels.Contains("#1")));
		GUI.pendingPress = "#1";
		deck.Add(added);
		deck.Remove(removed);
		// A copy of deck is sorted, so deck keeps its order for the check that the hero is still
		// first.
		Assert.True(RunUntil(() => Sorted(GameManager.GetPlayerDeck()) == Sorted(new List<int>(deck))));
		List<int> saved = GameManager.GetPlayerDeck();
		Assert.AreEqual(deck[0], saved[0]);

		// Cleared, so the check below reads only what the login loaded.
		GameManager.savedDecks.Clear();
		LoginReceiver receiver = new GameObject("Receiver").AddComponent<LoginReceiver>();
		GameManager.Login(email, "secret", receiver.gameObject);
		Assert.True(RunUntil(() => receiver.answer != null));
		Assert.AreEqual(string.Join(",", saved), string.Join(",", GameManager.GetPlayerDeck()));
		Assert.AreEqual(string.Join(",", saved), GameManager.savedDecks[0]);

		PlayerLoop.UnloadScene();
		GameManager.qid = 999;
		GameManager.mid = 0;
		GameManager.enemyDeck.Clear();
		PlayerLoop.PlaceInScene(typeof(Gameplay), "Gameplay");
		PlayerLoop.Frame(0.1f);
		Assert.AreEqual(new QuasaRelCard(saved[0], 0).GetCardName(), GameModel.GetHero(0).GetCardName());
		// The hero is not counted: for a 31-card deck, deck and hand hold 30 cards between them.
		Assert.AreEqual(saved.Count - 1, GameModel.DeckCount(0) + GameModel.HandCount(0));
	}

	[Test]
	public void TestCheckCardRefusesWhatTheDeckMayNotHold()
	{
		NewPlayer(1);
		List<int> deck = GameManager.GetPlayerDeck();
		OpenDeckBuilder();
		int unusable = 0;
		// Searches upward from 21 for a card that is not a hero, that CheckCard refuses and that
		// is registered under "se" plus three digits (21 gives "se021"). The loop stops only when
		// it finds such a card.
		for (int n = 21; unusable == 0; n++)
		{
			if (new QuasaRelCard(n, 0).cardType != CardTypeEnum.Hero && QuasaRelCard.CheckCard(deck[0], n) != 1 && CardRegistry.Find(string.Format("se{0:000}", n)) != null)
			{
				unusable = n;
			}
		}
		Assert.AreEqual(0, (int)Call("CheckCard", unusable));
		// In normal mode, the deck's own hero is refused.
		Assert.AreEqual(0, (int)Call("CheckCard", deck[0]));

		// After ResetLibrary(true), the answers change: deck[2] is refused and the hero is
		// accepted.
		builder.ResetLibrary(true);
		Assert.AreEqual(0, (int)Call("CheckCard", deck[2]));
		Assert.AreEqual(1, (int)Call("CheckCard", deck[0]));
	}
}
