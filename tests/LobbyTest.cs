using System;
using System.Collections.Generic;
using I2.Loc;
using SharpUnit;
using UnityEngine;
using UnityEngine.SceneManagement;

// The lobby and the multiplayer match between two accounts, through GameManager's lobby
// requests and the match screen, against the server stand-in. The two clients take turns in
// this one process: each request goes with the login of the client that makes it.
public class Lobby_Test : ServerTestCase
{
	/// <summary>
	/// One account's saved login; Be copies it into GameManager so the requests that follow go as
	/// that account.
	/// </summary>
	private class Client
	{
		public string login;
		public string password;
		public string name;
		public string playerId;
		public List<int> deck;
	}

	/// <summary>
	/// Resets the match fields the tests set, so the next test starts with no game, no observer
	/// flag, no connection and no enemy deck.
	/// </summary>
	public override void TearDown()
	{
		TestLog.Restore();
		base.TearDown();
		GameManager.mid = 0;
		GameManager.mpIsObserving = false;
		GameManager.Instance.smartFox.IsConnected = false;
		GameManager.enemyDeck.Clear();
	}

	[Test]
	public void TestCreatedGameIsListedAndJoinedByAnother()
	{
		Client ann = NewClient(1);
		int id = Create(ann, "pw");
		Client bob = NewClient(3);
		MPGameInfo info = Listed(id);
		Assert.AreEqual("waiting", info.state);
		Assert.AreEqual(ann.name, info.player1);
		// "1" because the game was created with a password.
		Assert.AreEqual("1", info.needPw);

		Assert.AreEqual("Gameplay", Join(bob, id, "pw"));
		Assert.AreEqual(id, GameManager.mid);
		Assert.AreEqual(ann.name, GameManager.mpName1);
		Assert.AreEqual(bob.name, GameManager.mpName2);
		Assert.False(GameManager.mpIsObserving);
		// The joiner's enemy deck is the opener's deck, in order.
		Assert.AreEqual(string.Join(",", ann.deck), string.Join(",", GameManager.enemyDeck));
		Assert.AreEqual("playing", Listed(id).state);
	}

	[Test]
	public void TestRecordedMovesReplayToTheSameBoard()
	{
		Client first, second;
		int id = NewGame(out first, out second);
		Play(first, id);
		QuasaRelCard sacrificed = Sacrifice();
		PlayerLoop.Frame(0.1f);
		// An ally in hand that needs no target, if there is one, is cast after the sacrifice.
		QuasaRelCard ally = GameModel.gameData.highlightedCards.Find(c => c.cardType == CardTypeEnum.Ally && GameModel.HandContains(c) && c.NumberOfTargets() == 0);
		if (ally != null)
		{
			Gameplay.Instance.CardClick(ally);
			GUI.pendingPress = ScriptLocalization.Cast;
			// The cast is done once the ally is on the board and the turn is back in action.
			Assert.True(RunUntil(() => GameModel.AlliesCount(0) == 1 && GameModel.CurGameState() == GameState.GameStateType.action));
		}
		EndTurn();
		// The first player's side 0 is read now and compared with side 1 as the second player sees
		// it.
		int resources = GameModel.ResourcesCount(0);
		int hand = GameModel.HandCount(0);
		string allies = Allies(0);
		Assert.AreEqual(ally != null ? ally.GetCardName() : string.Empty, allies);

		Play(second, id);
		Assert.True(RunUntil(() => GameModel.CurSide() == 0 && GameModel.CurGameState() == GameState.GameStateType.sacrifice));
		Assert.AreEqual(resources, GameModel.ResourcesCount(1));
		Assert.AreEqual(hand, GameModel.HandCount(1));
		Assert.AreEqual(allies, Allies(1));
		// The second player's replay must show the sacrificed card as the opponent's first
		// resource.
		Assert.AreEqual(sacrificed.GetCardName(), GameModel.GetResource(1, 0).GetCardName());
	}

	// The first player plays a turn and the other his; the first comes back to the game: the
	// moves so far are replayed on both sides, and the first plays on from there.
	[Test]
	public void TestComingBackReplaysTheMovesSoFar()
	{
		Client first, second;
		int id = NewGame(out first, out second);
		Play(first, id);
		SacrificeAndEndTurn(second, id);

		System.IO.StringWriter log = TestLog.Capture();
		Play(first, id);
		// Wait until this side is played from here again and its sacrifice step is reached.
		Assert.True(RunUntil(() => Gameplay.Instance.controllers[0] is PlayerController && GameModel.CurGameState() == GameState.GameStateType.sacrifice));
		// One resource each: the first player's sacrifice and the S0 posted for the other.
		Assert.AreEqual(1, GameModel.ResourcesCount(0));
		Assert.AreEqual(1, GameModel.ResourcesCount(1));
		SacrificeAndEndTurn(second, id);
		Assert.True(RunUntil(() => GameModel.CurSide() == 0 && GameModel.CurGameState() == GameState.GameStateType.sacrifice));
		Assert.AreEqual(2, GameModel.ResourcesCount(1));
		TestLog.AssertNoException(log);
		// Replaying both turns on return must write no sync error to the log.
		Assert.False(log.ToString().Contains("sync error"));
	}

	// Flaming Arrow's damage lands once its effect has been shown; its player attacks right after
	// with his ally, the arrow's target dead. One who watches the finished game sees the same.
	[Test]
	public void TestReplayWaitsForACardsDelayedEffect()
	{
		// both play Banebow with the arrow, Dirk Saber (2/2), two Kristoffer Wyld (1/1) and Birgitte Skullborn
		Client first, second;
		int id = NewGame(out first, out second, "13,83,22,25,25,27");
		Turn(first, id, "Birgitte Skullborn", null);
		Turn(second, id, "Birgitte Skullborn", "Kristoffer Wyld");
		Turn(first, id, "Kristoffer Wyld", "Dirk Saber");
		Turn(second, id, "Flaming Arrow", "Kristoffer Wyld");
		Play(first, id);
		Take("Kristoffer Wyld", ScriptLocalization.SACRIFICE);
		Take("Flaming Arrow", ScriptLocalization.Cast);
		Take(GameModel.GetAlly(1, 0), ScriptLocalization.TARGET);
		// The arrow's damage lands only after its effect is shown, so the attack waits for the
		// opponent's two allies to drop to one.
		Assert.True(RunUntil(() => GameModel.AlliesCount(1) == 1 && GameModel.CurGameState() == GameState.GameStateType.action));
		Take(GameModel.GetAlly(0, 0), ScriptLocalization.Attack);
		Take(GameModel.GetAlly(1, 0), ScriptLocalization.TARGET);
		// Animations must be done before the board is read, so the result is final.
		Assert.True(RunUntil(() => GameModel.AlliesCount(1) == 0 && GameModel.CurGameState() == GameState.GameStateType.action && Gameplay.Instance.IsAnimationsDone()));
		string board = Allies(0) + "/" + Allies(1);
		Assert.AreEqual("Dirk Saber/", board);
		// Leaving gives the game to the other player, so the game is finished when the new account
		// opens it.
		GameManager.LobbyLeaveGame();
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Lobby"));

		System.IO.StringWriter log = TestLog.Capture();
		// A new account opens the game and replays it to its end screen.
		Play(NewClient(7), id);
		Replay();
		// seen from the first player's side, Ann's, who opened the game
		Assert.AreEqual(board, first.name == GameManager.mpName1 ? Allies(0) + "/" + Allies(1) : Allies(1) + "/" + Allies(0));
		// The log must hold neither marker.
		Assert.False(log.ToString().Contains("sync error") || log.ToString().Contains("BLUURRGGH"));
	}

	// The client comes back to the game: at its turn it sacrifices the card named, casts the other
	// (if one is named) and ends the turn.
	private static void Turn(Client client, int id, string sacrifice, string cast)
	{
		Play(client, id);
		Take(sacrifice, ScriptLocalization.SACRIFICE);
		if (cast != null)
		{
			Take(cast, ScriptLocalization.Cast);
		}
		EndTurn();
	}

	// At the player's turn (their moves so far replayed), the card named (or given) is clicked and
	// the button pressed once it shows (a click that a change of state undid is made again).
	private static void Take(string name, string press)
	{
		// The click waits until this side is the player's own, it is side 0's turn and the named
		// card is highlighted.
		Assert.True(RunUntil(() => Gameplay.Instance.controllers[0] is PlayerController && GameModel.CurSide() == 0 && GameModel.gameData.highlightedCards.Exists(c => c.GetCardName() == name)));
		Take(GameModel.gameData.highlightedCards.Find(c => c.GetCardName() == name), press);
	}

	private static void Take(QuasaRelCard card, string press)
	{
		GUI.pendingPress = press;
		// The click is repeated at every check until the pressed button is taken (pendingPress
		// back to null), because a change of state can undo a click.
		Assert.True(RunUntil(() =>
		{
			Gameplay.Instance.CardClick(card);
			return GUI.pendingPress == null;
		}));
	}

	// The player sacrifices their first card and ends the turn; the other sacrifices his first
	// card and ends his, as his own process would send it.
	private static void SacrificeAndEndTurn(Client other, int id)
	{
		Sacrifice();
		EndTurn();
		// The S0 move is retried until the server answers OK; the ET is then posted at an index
		// two past it, for example S0 at 5 and ET at 7.
		Assert.True(RunUntil(() => PostAs(other, "a=move\ngame_id=" + id + "\ncmd=S0\nat=" + GameManager.mpHistory.Length + "\n").StartsWith("OK")));
		PostAs(other, "a=move\ngame_id=" + id + "\ncmd=ET\nat=" + (GameManager.mpHistory.Length + 2) + "\n");
	}

	[Test]
	public void TestQuickGameEndReachesBothSides()
	{
		Client ann = NewClient(2);
		GameManager.LobbyQuickGame();
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Gameplay"));
		// Cleared so the next wait sees the next scene change, not this one.
		SceneManager.pendingScene = null;
		int id = GameManager.mid;
		Client bob = NewClient(4);
		GameManager.LobbyQuickGame();
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Gameplay"));
		SceneManager.pendingScene = null;
		// The second quick game must land in the game the first opened.
		Assert.AreEqual(id, GameManager.mid);
		Assert.AreEqual(ann.name, GameManager.mpName1);

		Play(ann, id);
		Assert.True(RunUntil(() => GameModel.CurGameState() == GameState.GameStateType.initializing && GameModel.GetHero(1) != null));
		// The opponent's hero is put at 0 health and victory is forced.
		GameModel.GetHero(1).curHealth = 0;
		GameModel.GameStateActivate(GameState.GameStateType.victory);
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Victory"));
		SceneManager.pendingScene = null;

		Play(bob, id);
		// Coming back to the game, the loser is sent to the defeat screen.
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Defeat"));
		MPGameInfo info = Listed(id);
		Assert.AreEqual(ann.name, info.victor);
		Assert.AreEqual("1", info.rated);
		Assert.AreEqual("1010", info.rating1);
		Assert.AreEqual("990", info.rating2);
		// A search by the loser's name finds the game; a name of nobody finds none, and Listed
		// then gives null.
		Assert.AreEqual(id, Listed(id, bob.name).id);
		Assert.Null(Listed(id, "nobody"));
	}

	// Ann plays her turns at her match screen, sacrificing, casting allies and attacking Bob's
	// hero; Bob passes his (his moves go to the server as his match screen sends them). Carl opens
	// the finished game: it is replayed to its end; Ann opens it again and is paid nothing.
	[Test]
	public void TestFinishedGameIsWatchedToItsEnd()
	{
		Client ann = NewClient(1);
		int id = Create(ann, string.Empty);
		Client bob = NewClient(5);
		Join(bob, id, string.Empty);
		Play(ann, id);
		// what the match logs, read for exceptions (a target chosen and one replayed throw none)
		System.IO.StringWriter log = TestLog.Capture();
		int turn = 0, waited = 0, posted = -1;
		List<QuasaRelCard> tried = new List<QuasaRelCard>();
		// The 30000-frame cap ends the loop if no scene change comes; the assert after it then
		// fails.
		for (int frame = 0; frame < 30000 && SceneManager.pendingScene == null; frame++)
		{
			PlayerLoop.Frame(0.1f);
			GameState.GameStateType state = GameModel.CurGameState();
			// A press not taken within 20 frames is dropped, and its card leaves tried so it can
			// be clicked again.
			if (GUI.pendingPress != null && ++waited > 20)
			{
				// a click made as the state changed is undone by the change: it is made again
				tried.Remove(Gameplay.Instance.clickedCard);
				GUI.pendingPress = null;
			}
			if (GUI.pendingPress != null || !Gameplay.Instance.IsAnimationsDone())
			{
				continue;
			}
			waited = 0;
			// Bob's turn is posted only once Ann's side has replayed the whole history, and only
			// once for each history length; a refused post sets posted to -1 so it is tried again.
			if (GameModel.CurSide() == 1 && state == GameState.GameStateType.sacrifice && GameManager.mpTurnIndex == GameManager.mpHistory.Length && posted != GameManager.mpHistory.Length)
			{
				// once Ann's moves are all in
				posted = PostAs(bob, "a=move\ngame_id=" + id + "\ncmd=S-\nat=" + GameManager.mpHistory.Length + "\n").StartsWith("OK") ? GameManager.mpHistory.Length : -1;
				PostAs(bob, "a=move\ngame_id=" + id + "\ncmd=ET\nat=" + (GameManager.mpHistory.Length + 2) + "\n");
			}
			else if (GameModel.CurSide() == 0 && state == GameState.GameStateType.sacrifice)
			{
				tried.Clear();
				// The first five sacrifice steps sacrifice the first highlighted card; from the
				// sixth on, no card is clicked and the step is skipped.
				Gameplay.Instance.CardClick(++turn < 6 ? GameModel.gameData.highlightedCards[0] : null);
				GUI.pendingPress = turn < 6 ? ScriptLocalization.SACRIFICE : ScriptLocalization.SKIP;
			}
			else if (GameModel.CurSide() == 0 && state == GameState.GameStateType.target)
			{
				// Every target is Bob's hero.
				Gameplay.Instance.CardClick(GameModel.GetHero(1));
				GUI.pendingPress = ScriptLocalization.TARGET;
			}
			else if (GameModel.CurSide() == 0 && state == GameState.GameStateType.action)
			{
				// An ally in hand with no targets is cast, or one on the board attacks; each card
				// is tried once a turn, and with none left the turn ends.
				QuasaRelCard card = GameModel.gameData.highlightedCards.Find(c => !tried.Contains(c) && c.cardType == CardTypeEnum.Ally && (GameModel.AlliesContains(c) || c.NumberOfTargets() == 0));
				tried.Add(card);
				Gameplay.Instance.CardClick(card);
				GUI.pendingPress = card == null ? ScriptLocalization.END_TURN : GameModel.AlliesContains(card) ? ScriptLocalization.Attack : ScriptLocalization.Cast;
			}
		}
		Assert.AreEqual("Victory", SceneManager.pendingScene);
		// Ann's gold after her reward, compared after she watches the game again.
		int gold = EndScreen().playerMoney;

		Client carl = NewClient(7);
		Play(carl, id);
		// Carl is not a player of this game, so he only watches it.
		Assert.True(GameManager.mpIsObserving);
		Replay();
		Assert.AreEqual("Victory", SceneManager.pendingScene);
		Assert.True(GameModel.GetHero(1).curHealth <= 0);
		SceneManager.pendingScene = null;
		TestLog.AssertNoException(log);

		Assert.AreEqual("OK", Login(ann.login));
		Play(ann, id);
		Replay();
		Assert.AreEqual("Victory", SceneManager.pendingScene);
		// Watching again pays nothing more and shows no message.
		Assert.AreEqual(gold, EndScreen().playerMoney);
		Assert.AreEqual(string.Empty, HeaderMenu.Instance.okPanelText.text);
	}

	[Test]
	public void TestLeavingGivesTheGameToTheOther()
	{
		Client ann = NewClient(2);
		int id = Create(ann, string.Empty);
		Client bob = NewClient(4);
		Join(bob, id, string.Empty);

		Be(ann);
		// LobbyLeaveGame leaves the game named by mid, so mid is set to this game whatever Join
		// left there.
		GameManager.mid = id;
		GameManager.LobbyLeaveGame();
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Lobby"));
		SceneManager.pendingScene = null;

		Play(bob, id);
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Victory"));
		Assert.AreEqual("finished", Listed(id).state);
		Assert.AreEqual(bob.name, Listed(id).victor);
	}

	[Test]
	public void TestJoinRefusesWrongPasswordAndFullGame()
	{
		Client ann = NewClient(6);
		int id = Create(ann, "pw");
		Client bob = NewClient(7);
		Assert.AreEqual("Wrong password.", Join(bob, id, "guess"));
		Assert.AreEqual("Gameplay", Join(bob, id, "pw"));
		Client carl = NewClient(8);
		Assert.AreEqual("This game has two players already.", Join(carl, id, "pw"));
	}

	[Test]
	public void TestMeltdownDecksAreMadeOfTheOpenedPacks()
	{
		Client ann = NewClient(9);
		// Every pack ends with a hero card, which the decks below use as their first card.
		List<List<int>> packs = OpenPacks("1#2#1");
		Assert.AreEqual(4, packs.Count);
		Assert.AreEqual(CardSet.Fates, QuasaRelCard.GetCardInfo(packs[0][0]).cardSet);
		Assert.AreEqual(CardSet.Crystals, QuasaRelCard.GetCardInfo(packs[3][0]).cardSet);
		foreach (List<int> pack in packs)
		{
			Assert.AreEqual(CardTypeEnum.Hero, QuasaRelCard.GetCardInfo(pack[pack.Count - 1]).cardType);
		}
		GameManager.mpw = string.Empty;
		// A deck that starts with a non-hero card is refused.
		GameManager.LobbyCreateMeltdownGame(ann.deck[1] + "," + packs[0][0]);
		Assert.True(RunUntil(() => HeaderMenu.Instance.okPanelText.text != string.Empty));
		Assert.AreEqual("A deck starts with its hero.", HeaderMenu.Instance.okPanelText.text);
		// A pack's hero followed by a card from no opened pack is refused.
		GameManager.LobbyCreateMeltdownGame(packs[1][packs[1].Count - 1] + "," + ann.deck.Find(c => !packs.Exists(p => p.Contains(c))));
		Assert.True(RunUntil(() => HeaderMenu.Instance.okPanelText.text == "Your packs do not hold the cards of this deck."));
		// The hero of pack 1, then the first ten cards of pack 0.
		string annDeck = packs[1][packs[1].Count - 1] + "," + string.Join(",", packs[0].GetRange(0, 10));
		GameManager.LobbyCreateMeltdownGame(annDeck);
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Gameplay"));
		SceneManager.pendingScene = null;
		int id = GameManager.mid;
		Assert.AreEqual("meltdown", Listed(id).type);

		// the second player opens packs of their own in the draft screen, then sends the deck
		Client bob = NewClient(10);
		Assert.AreEqual("DraftMode", Join(bob, id, string.Empty));
		Assert.AreEqual(GameManager.DeckBuilderTypeEnum.meltdown, GameManager.deckBuilderType);
		// the draft screen lays out the packs it opens, a card held twice with its count
		System.IO.StringWriter log = TestLog.Capture();
		PlayerLoop.PlaceInScene(typeof(BasicCardObjectFactory), "BasicCardObjectFactory");
		PlayerLoop.PlaceInScene(typeof(DraftMode), "DraftMode");
		// The draft screen has laid out its packs once at least ten card objects exist.
		Assert.True(RunUntil(() => UnityEngine.Object.FindObjectsOfType<BasicCard>().Length >= 10));
		PlayerLoop.Frame(0.1f);
		TestLog.AssertNoException(log);
		PlayerLoop.UnloadScene();
		packs = OpenPacks("000");
		string bobDeck = packs[2][packs[2].Count - 1] + "," + string.Join(",", packs[3].GetRange(0, 10));
		GameManager.LobbySendDraftDeck(id, bobDeck);
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Gameplay"));
		Assert.AreEqual(bobDeck, string.Join(",", GameManager.mpDeck));
		Assert.AreEqual(annDeck, string.Join(",", GameManager.enemyDeck));
	}

	// The draft screen's five minutes run out: its player leaves, and the game goes to the other.
	[Test]
	public void TestDraftTimeOutGivesTheGameToTheOther()
	{
		Client ann = NewClient(3);
		List<List<int>> packs = OpenPacks("000");
		GameManager.mpw = string.Empty;
		GameManager.LobbyCreateMeltdownGame(packs[1][packs[1].Count - 1] + "," + string.Join(",", packs[0].GetRange(0, 10)));
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Gameplay"));
		SceneManager.pendingScene = null;
		int id = GameManager.mid;
		Assert.AreEqual("DraftMode", Join(NewClient(5), id, string.Empty));
		PlayerLoop.PlaceInScene(typeof(BasicCardObjectFactory), "BasicCardObjectFactory");
		DraftMode draft = (DraftMode)PlayerLoop.PlaceInScene(typeof(DraftMode), "DraftMode");
		System.Reflection.FieldInfo started = typeof(DraftMode).GetField("started", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
		Assert.True(RunUntil(() => (bool)started.GetValue(draft)));
		// The start is moved 301 seconds back, one past the five minutes (300 s), so the timer
		// runs out at the next frame.
		typeof(DraftMode).GetField("startTime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(draft, DateTime.Now.AddSeconds(-301));
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Lobby"));
		Assert.AreEqual(ann.name, Listed(id).victor);
	}

	[Test]
	public void TestDraftedDeckPlaysTheTournamentGame()
	{
		List<Client> players = new List<Client>();
		int tourId = 0;
		for (int i = 0; i < 4; i++)
		{
			players.Add(NewClient(i + 1));
			// The tournament id is read from the second line of each join's answer, past its first
			// three characters; the last join's value is kept.
			tourId = int.Parse(Post("tournament.php", "a=join\ntype=draft\nsize=4\npw=\n").Split('\n')[1].Substring(3));
		}
		Client ann = players[0];
		Be(ann);
		GameManager.tourNow.setTour(tourId, string.Empty);
		Assert.AreEqual("draft", Post("tournament.php", "a=game_mode\ntour_id=" + tourId + "\n"));
		string[] tourInfo = Post("tournament.php", "a=get_tour_info\ntour_id=" + tourId + "\n").Split('\n');
		// tourInfo[0] holds '#'-separated packs of comma-separated cards.
		List<List<int>> packs = new List<string>(tourInfo[0].Split('#')).ConvertAll(p => new List<int>(Array.ConvertAll(p.Split(','), int.Parse)));
		Assert.AreEqual(4, tourInfo[1].Split('#').Length);

		// each takes the first pack's hero, then a card of each pack in turn, and sends the deck
		List<int> annDeck = null;
		foreach (Client player in players)
		{
			Be(player);
			GameManager.tourNow.setTour(tourId, string.Empty);
			TournamentDraftMode draft = new TournamentDraftMode(new GameObject("DraftMode"), tourInfo[0], tourInfo[1]);
			// Every player drafts from a fresh copy of the packs, so all start from the same
			// cards.
			List<List<int>> left = packs.ConvertAll(p => new List<int>(p));
			List<int> deck = new List<int> { Pick(draft, left[0], left[0][left[0].Count - 1]) };
			for (int pick = 1; pick <= 30; pick++)
			{
				// The picks turn through the packs: with 4 packs, picks 1 to 3 come from packs 1
				// to 3 and pick 4 from pack 0.
				List<int> pack = left[pick % left.Count];
				deck.Add(Pick(draft, pack, pack.Find(c => QuasaRelCard.GetCardInfo(c).cardType != CardTypeEnum.Hero)));
			}
			GUI.pendingPress = "OK";
			draft.OnGUI();
			Assert.True(RunUntil(() => SceneManager.pendingScene == "Tournaments"));
			SceneManager.pendingScene = null;
			// Only the first player's (Ann's) deck is kept, for the check below.
			annDeck = annDeck ?? deck;
		}

		Be(ann);
		GameManager.tourNow.setTour(tourId, string.Empty);
		GameManager.TournamentUpdate(true);
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Gameplay"));
		// Four players make two games in the first round.
		Assert.AreEqual(2, GameManager.tournamentInfo.ListTournamentGame.Count);
		Assert.AreEqual(1, GameManager.tournamentInfo.round);
		Assert.AreEqual(string.Join(",", annDeck), string.Join(",", GameManager.mpDeck));
		GameManager.tourNow.resetTour();
	}

	// The draft's card is clicked: it goes from the pack to the deck.
	private static int Pick(TournamentDraftMode draft, List<int> pack, int card)
	{
		GameObject obj = new GameObject("Card");
		obj.SetActive(false);
		obj.AddComponent<BasicCard>().cardNumberAndSet = card;
		draft.OnMouseUp(obj);
		// The pick leaves the test's copy of the pack too, so the same card is not taken twice.
		pack.Remove(card);
		return card;
	}

	private static string Post(string page, string formData)
	{
		NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
		CoroutineManager.Start(GameManager.Instance.DoPost(page, formData, true, result));
		Assert.True(RunUntil(() => result.isDone));
		return result.response.Trim();
	}

	// A request of the other client, sent at once, as its own process would send it.
	private static string PostAs(Client client, string formData)
	{
		// Each line is split at its first '=', so a value may contain '='; empty lines are
		// skipped.
		string query = "?login=" + Uri.EscapeDataString(client.login) + "&md=" + client.password;
		foreach (string line in formData.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
		{
			query += "&" + line.Substring(0, line.IndexOf('=')) + "=" + Uri.EscapeDataString(line.Substring(line.IndexOf('=') + 1));
		}
		// A blocking GET outside the frame loop, so the other client's move reaches the server at
		// once.
		return new System.Net.Http.HttpClient().GetStringAsync(BuildConfig.url + "/lobby.php" + query).Result;
	}

	// The match screen replays the game (its history came with the game) to the end screen.
	private static void Replay()
	{
		// Runs until a scene change, capped at 30000 frames.
		for (int frame = 0; frame < 30000 && SceneManager.pendingScene == null; frame++)
		{
			PlayerLoop.Frame(0.1f);
		}
	}

	// The end screen the match went to, until it shows the rewards; the player's state then.
	private static GameManager EndScreen()
	{
		MatchStats.Instance.Reset();
		EndGame end = (EndGame)PlayerLoop.PlaceInScene(typeof(EndGame), "EndGame", typeof(StatsAnimator));
		// endType is the pending scene's name in lower case, for example "Victory" gives
		// "victory".
		end.endType = SceneManager.pendingScene.ToLower();
		SceneManager.pendingScene = null;
		Assert.True(RunUntil(() => MatchStats.Instance.IsReady));
		return GameManager.Instance;
	}

	private static Client NewClient(int portrait)
	{
		NewPlayer(portrait);
		GameManager gm = GameManager.Instance;
		// The deck is read as the account is created and kept for later checks.
		return new Client { login = gm.login, password = gm.password, name = gm.playerName, playerId = gm.playerId, deck = GameManager.GetPlayerDeck() };
	}

	/// <summary>
	/// Only the login fields change; mid and the decks stay as they were.
	/// </summary>
	private static void Be(Client client)
	{
		GameManager gm = GameManager.Instance;
		gm.login = client.login;
		gm.password = client.password;
		gm.playerName = client.name;
		gm.playerId = client.playerId;
	}

	private static int Create(Client client, string pw)
	{
		Be(client);
		GameManager.LobbyCreateGame(pw);
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Gameplay"));
		SceneManager.pendingScene = null;
		return GameManager.mid;
	}

	private static MPGameInfo Listed(int id, string search = "")
	{
		bool listed = false;
		GameManager.LobbyList(search, () => listed = true);
		Assert.True(RunUntil(() => listed));
		// Gives null when the game is not in the list.
		return GameManager.mpGames.Find(g => g.id == id);
	}

	// The game's row is clicked in the list: the scene that follows, or the error shown.
	private static string Join(Client client, int id, string pw)
	{
		Be(client);
		Listed(id);
		// Cleared so an earlier message is not taken as this join's answer.
		HeaderMenu.Instance.okPanelText.text = string.Empty;
		GameManager.LobbyJoinGame(GameManager.mpGames.FindIndex(g => g.id == id), pw, GameManager.mpGames.Find(g => g.id == id).type);
		Assert.True(RunUntil(() => SceneManager.pendingScene != null || HeaderMenu.Instance.okPanelText.text != string.Empty));
		// A scene change wins over a message when both are present.
		string result = SceneManager.pendingScene ?? HeaderMenu.Instance.okPanelText.text;
		SceneManager.pendingScene = null;
		return result;
	}

	// The client goes back into its game and the match screen loads.
	private static void Play(Client client, int id)
	{
		PlayerLoop.UnloadScene();
		Assert.AreEqual("Gameplay", Join(client, id, string.Empty));
		HeaderMenu.Instance.helpViewed.AddRange((HeaderMenu.HelpID[])Enum.GetValues(typeof(HeaderMenu.HelpID)));
		SceneManager.activeScene = "Gameplay";
		PlayerLoop.PlaceInScene(typeof(Gameplay), "Gameplay");
		PlayerLoop.Frame(0.1f);
	}

	// Ann opens a game and Bob joins it, each with the deck given when one is (of Banebow's
	// cards, which are in a hunter's library); the one who starts, and the other.
	private static int NewGame(out Client first, out Client second, string deck = null)
	{
		Client ann = NewClient(deck == null ? 1 : 3);
		SaveDeck(deck);
		int id = Create(ann, string.Empty);
		Client bob = NewClient(deck == null ? 5 : 3);
		SaveDeck(deck);
		Join(bob, id, string.Empty);
		// player 1 starts when the game's id is even (GameState's rule)
		first = id % 2 == 0 ? ann : bob;
		second = first == ann ? bob : ann;
		return id;
	}

	// At the player's turn, the first card that can be is sacrificed.
	private static QuasaRelCard Sacrifice()
	{
		Assert.True(RunUntil(() => GameModel.CurSide() == 0 && GameModel.CurGameState() == GameState.GameStateType.sacrifice));
		QuasaRelCard sacrificed = GameModel.gameData.highlightedCards[0];
		Take(sacrificed, ScriptLocalization.SACRIFICE);
		Assert.True(RunUntil(() => GameModel.CurGameState() == GameState.GameStateType.action));
		return sacrificed;
	}

	private static void SaveDeck(string deck)
	{
		if (deck != null)
		{
			Assert.True(Post("account.php", "a=save_deck\ndeck=" + deck + "\nslot=1\nload=0\n").StartsWith("OK"));
		}
	}

	private static void EndTurn()
	{
		// The cast picks the QuasaRelCard overload, because a bare null would match both Take
		// overloads and not compile.
		Take((QuasaRelCard)null, ScriptLocalization.END_TURN);
		Assert.True(RunUntil(() => GameModel.CurSide() == 1));
	}

	private static string Allies(int side)
	{
		List<string> names = new List<string>();
		for (int i = 0; i < GameModel.AlliesCount(side); i++)
		{
			names.Add(GameModel.GetAlly(side, i).GetCardName());
		}
		return string.Join(",", names.ToArray());
	}

	// random4packs, as the deck builder posts it: the packs opened, their cards.
	private static List<List<int>> OpenPacks(string counts)
	{
		// The answer is '#'-separated packs of comma-separated cards; any part that is not a
		// number, such as an error text, makes int.Parse throw.
		return new List<string>(Post("iap.php", "random4packs=" + counts + "\n").Split('#')).ConvertAll(p => new List<int>(Array.ConvertAll(p.Split(','), int.Parse)));
	}
}
