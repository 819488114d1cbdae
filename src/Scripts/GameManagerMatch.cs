using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// GameManager's requests for the lobby, the multiplayer match, tournaments and the end of a
// match. A multiplayer match is a history of 2-character moves kept by the server
// (lobby.php); each side adds its own moves and reads the other's from the polled state.
public partial class GameManager
{
	private static bool pinging;
	private static List<string> movesToSend = new List<string>();
	private static bool sendingMoves;

	// The player's own deck in the multiplayer match (a meltdown game's is not the active deck).
	public static List<int> mpDeck = new List<int>();

	#region Lobby

	// Fills mpGames (game=id;;;state;;;player1;;;rating1;;;player2;;;rating2;;;victor;;;
	// created;;;needPw;;;type;;;hero1;;;hero2;;;rated), then calls back.
	public static void LobbyList(string search, Action callback)
	{
		CoroutineManager.Start(Request("lobby.php", "a=list\nsearch=" + search + "\n", delegate(List<string[]> reply)
		{
			List<MPGameInfo> list = new List<MPGameInfo>();
			foreach (string[] f in Records(reply, "game", 13))
			{
				MPGameInfo info = new MPGameInfo();
				info.id = ToInt(f[0]);
				info.state = f[1];
				info.player1 = f[2];
				info.rating1 = f[3];
				info.player2 = f[4];
				info.rating2 = f[5];
				info.victor = f[6];
				info.created = f[7];
				info.needPw = f[8];
				info.type = f[9];
				info.hero1 = f[10];
				info.hero2 = f[11];
				info.rated = f[12];
				list.Add(info);
			}
			mpGames = list;
			if (callback != null)
			{
				callback();
			}
		}, ShowError));
	}

	// Joins (or, when it is already played, watches) the game at this index of mpGames.
	public static void LobbyJoinGame(int index, string pw, string type)
	{
		if (index < 0 || index >= mpGames.Count)
		{
			return;
		}
		JoinGame(mpGames[index].id, pw, type);
	}

	private static void JoinGame(int gameId, string pw, string type)
	{
		string formData = "a=join\ngame_id=" + gameId + "\npw=" + pw + "\ntype=" + type + "\n";
		CoroutineManager.Start(Request("lobby.php", formData, delegate(List<string[]> reply)
		{
			EnterMatch(reply, type == "meltdown" ? "DraftMode" : "Gameplay");
		}, ShowError));
	}

	public static void LobbyCreateGame(string pw)
	{
		CoroutineManager.Start(Request("lobby.php", "a=create\npw=" + pw + "\n", delegate(List<string[]> reply)
		{
			EnterMatch(reply, "Gameplay");
		}, ShowError));
	}

	// A rated game: the server pairs the player or opens a game for the next one.
	public static void LobbyQuickGame()
	{
		CoroutineManager.Start(Request("lobby.php", "a=quick\n", delegate(List<string[]> reply)
		{
			EnterMatch(reply, "Gameplay");
		}, ShowError));
	}

	public static void LobbyCreateMeltdownGame(string deck)
	{
		CoroutineManager.Start(Request("lobby.php", "a=create_meltdown\ndeck=" + deck + "\npw=" + mpw + "\n", delegate(List<string[]> reply)
		{
			EnterMatch(reply, "Gameplay");
		}, ShowError));
	}

	// The sealed deck of a meltdown game that was joined.
	public static void LobbySendDraftDeck(int gameId, string deck)
	{
		CoroutineManager.Start(Request("lobby.php", "a=send_draft_deck\ngame_id=" + gameId + "\ndeck=" + deck + "\n", delegate(List<string[]> reply)
		{
			EnterMatch(reply, "Gameplay");
		}, ShowError));
	}

	public static void LobbyLeaveGame()
	{
		CoroutineManager.Start(Request("lobby.php", "a=leave\ngame_id=" + mid + "\n", delegate(List<string[]> reply)
		{
			mid = 0;
			Instance.smartFox.IsConnected = false;
			LoadScene("Lobby");
		}, ShowError));
	}

	// Keeps the player's place in the game and brings its state up to date.
	public static void LobbyPing()
	{
		if (mid == 0 || pinging)
		{
			return;
		}
		CoroutineManager.Start(_LobbyPing());
	}

	private static IEnumerator _LobbyPing()
	{
		pinging = true;
		int gameId = mid;
		yield return Request("lobby.php", "a=ping\ngame_id=" + gameId + "\n", delegate(List<string[]> reply)
		{
			// a reply for a game that was left meanwhile does not bring it back
			if (mid == gameId)
			{
				ParseMatch(reply);
			}
		}, null);
		pinging = false;
	}

	// Whether the game is still open; if not, back to the lobby.
	public IEnumerator CheckExistGame(int gameId)
	{
		NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
		yield return DoPost("lobby.php", "a=exist\ngame_id=" + gameId + "\n", true, result);
		string error;
		if (ParseReply(result, out error) == null)
		{
			ShowError(error);
			if (string.IsNullOrEmpty(result.error))
			{
				mid = 0;
				LoadScene("Lobby");
			}
		}
	}

	// The match state: mid, name1, name2, state, victor, history, deck1, deck2, disconnected
	// (seconds the opponent has been away).
	private static void ParseMatch(List<string[]> reply)
	{
		string deck1 = null;
		string deck2 = null;
		foreach (string[] kv in reply)
		{
			string value = kv[1];
			switch (kv[0])
			{
			case "mid": mid = ToInt(value); break;
			case "name1": mpName1 = value; break;
			case "name2": mpName2 = value; break;
			case "state": mpState = value; break;
			case "victor": mpVictor = value; break;
			case "deck1": deck1 = value; break;
			case "deck2": deck2 = value; break;
			case "history":
				// Own moves are in the history already; the server's may not have them yet.
				if (value.Length > mpHistory.Length && value.StartsWith(mpHistory))
				{
					mpHistory = value;
				}
				break;
			case "disconnected":
				int seconds = ToInt(value);
				opponentDisconnected = seconds > 0;
				opponentDisconnectTime = DateTime.Now.AddSeconds(-seconds);
				break;
			}
		}
		// one watching sees the game from the first player's side, as GameState and ReplayController do
		bool first = mpName2 != Instance.playerName;
		string opponentDeck = first ? deck2 : deck1;
		string ownDeck = first ? deck1 : deck2;
		if (!string.IsNullOrEmpty(opponentDeck))
		{
			SetEnemyDeck(opponentDeck);
		}
		if (!string.IsNullOrEmpty(ownDeck))
		{
			mpDeck = ToCards(ownDeck);
		}
	}

	// A game was joined or opened: play (or watch) it from its first move; a player back in
	// their game has its moves so far replayed, then plays on (Gameplay).
	private static void EnterMatch(List<string[]> reply, string scene)
	{
		mpName1 = string.Empty;
		mpName2 = string.Empty;
		mpState = string.Empty;
		mpVictor = string.Empty;
		mpHistory = string.Empty;
		mpTurnIndex = 0;
		opponentDisconnected = false;
		enemyDeck.Clear();
		mpDeck.Clear();
		ParseMatch(reply);
		qid = 0;
		// a finished game is watched, by its own players too
		mpIsObserving = mpState == "finished" || mpName1 != Instance.playerName && mpName2 != Instance.playerName;
		Instance.smartFox.IsConnected = !mpIsObserving;
		if (mpIsObserving)
		{
			scene = "Gameplay";
		}
		else if (scene == "DraftMode")
		{
			deckBuilderType = DeckBuilderTypeEnum.meltdown;
		}
		LoadScene(scene);
	}

	#endregion

	#region Match

	public static void RecordMove(MoveTypeEnum move, QuasaRelCard card)
	{
		RecordMove(move, card, false);
	}

	// The player's move as the 2 characters the other side replays: S(acrifice), C(ast), c(ast
	// of a queued card), A(ttack), T(arget) with the card's index among the highlighted cards
	// (0-9, A-Z) or '-' for none; ET ends the turn. Only a multiplayer match keeps moves.
	public static void RecordMove(MoveTypeEnum move, QuasaRelCard card, bool queued)
	{
		if (mid == 0 || mpIsObserving)
		{
			return;
		}
		string cmd;
		if (move == MoveTypeEnum.endTurn)
		{
			cmd = "ET";
		}
		else
		{
			char letter = 'C';
			if (move == MoveTypeEnum.sacrifice)
			{
				letter = 'S';
			}
			else if (move == MoveTypeEnum.attack)
			{
				letter = 'A';
			}
			else if (move == MoveTypeEnum.target)
			{
				letter = 'T';
			}
			else if (queued)
			{
				letter = 'c';
			}
			char index = '-';
			int i = card == null ? -1 : GameModel.gameData.highlightedCards.IndexOf(card);
			if (i >= 0)
			{
				index = i < 10 ? (char)('0' + i) : (char)('A' + i - 10);
			}
			cmd = string.Empty + letter + index;
		}
		movesToSend.Add("a=move\ngame_id=" + mid + "\ncmd=" + cmd + "\nat=" + mpHistory.Length + "\n");
		mpHistory += cmd;
		mpTurnIndex += 2;
		if (!sendingMoves)
		{
			CoroutineManager.Start(SendMoves());
		}
	}

	// The moves go one after the other, in order; "at" is the move's place in the history, so
	// a move sent twice is kept once. A move that does not get through is sent again.
	private static IEnumerator SendMoves()
	{
		sendingMoves = true;
		while (movesToSend.Count > 0)
		{
			NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
			yield return Instance.DoPost("lobby.php", movesToSend[0], true, result);
			string error;
			if (ParseReply(result, out error) == null)
			{
				Debug.LogWarning("lobby.php: " + error);
				if (!string.IsNullOrEmpty(result.error))
				{
					yield return new WaitForSeconds(MATCH_POLL_SECONDS);
					continue;
				}
			}
			movesToSend.RemoveAt(0);
		}
		sendingMoves = false;
	}

	// The replay is out of step: fetch the match state again.
	public static void SFSCommand()
	{
		LobbyPing();
	}

	// The match is over (the winner's name or DRAW): the server is told, then the end screen.
	public static void SFSEndGame(string victor)
	{
		CoroutineManager.Start(_SFSEndGame(victor));
	}

	private static IEnumerator _SFSEndGame(string victor)
	{
		yield return Request("lobby.php", "a=end\ngame_id=" + mid + "\nvictor=" + victor + "\n", delegate(List<string[]> reply)
		{
			mpState = "finished";
			mpVictor = victor;
		}, null);
		if (Gameplay.Instance != null)
		{
			if (victor == "DRAW")
			{
				Gameplay.Instance.OnDraw();
			}
			else if (victor.Replace("*", string.Empty) == Instance.playerName.Replace("*", string.Empty))
			{
				Gameplay.Instance.OnVictory();
			}
			else
			{
				Gameplay.Instance.OnDefeat();
			}
		}
	}

	public static void SFSDisconnectGracefully()
	{
		Instance.smartFox.IsConnected = false;
	}

	public static void EndGameVictory()
	{
		EndGameResult("victory");
	}

	public static void EndGameLoss()
	{
		EndGameResult("defeat");
	}

	public static void EndGameDraw()
	{
		EndGameResult("draw");
	}

	// The match's rewards come back as the player's new gold and experience; the previous
	// values stay in playerMoneyPrev and playerExpPrev for the end screen.
	private static void EndGameResult(string result)
	{
		GameManager gm = Instance;
		gm.playerMoneyPrev = gm.playerMoney;
		gm.playerExpPrev = gm.playerExp;
		if (mpIsObserving)
		{
			return; // watching a game pays nothing
		}
		string formData = "a=result\nresult=" + result + "\nqid=" + qid + "\nmid=" + mid + "\ntid=" + tid + "\n";
		CoroutineManager.Start(Request("match.php", formData, ParsePlayer, ShowError));
	}

	#endregion

	#region Tournaments

	// The deck for the tournament's next round; then the tournament screen.
	public static void ChooseTourDeck(int tourId, int ownIndex, string deck)
	{
		string formData = "a=choose_deck\ntour_id=" + tourId + "\nindex=" + ownIndex + "\ndeck=" + deck + "\n";
		CoroutineManager.Start(Request("tournament.php", formData, delegate(List<string[]> reply)
		{
			tourNow.hasTour = true;
			LoadScene("Tournaments");
		}, ShowError));
	}

	// The tournament's state: id, state, size, cursize, round, champion, type, lobby_id and
	// its games (game=player1;;;player2;;;state;;;lobby_id). joinReadyGame: when the
	// player's game is ready, it is joined.
	public static void TournamentUpdate(bool joinReadyGame)
	{
		if (tid == 0)
		{
			return;
		}
		CoroutineManager.Start(Request("tournament.php", "a=update\ntour_id=" + tid + "\n", delegate(List<string[]> reply)
		{
			TournamentInfo info = new TournamentInfo();
			foreach (string[] kv in reply)
			{
				string value = kv[1];
				switch (kv[0])
				{
				case "id": info.id = ToInt(value); break;
				case "size": info.size = ToInt(value); break;
				case "cursize": info.cursize = ToInt(value); break;
				case "round": info.round = ToInt(value); break;
				case "champion": info.champion = value; break;
				case "type": info.type = value; break;
				case "lobby_id": info.lobby_id = ToInt(value); break;
				case "game":
					string[] f = value.Split(new string[] { ";;;" }, StringSplitOptions.None);
					if (f.Length >= 4)
					{
						Tournament_Game game = new Tournament_Game();
						game.Player1_ID = f[0];
						game.Player2_ID = f[1];
						game.state = f[2];
						game.lobby_id = ToInt(f[3]);
						info.ListTournamentGame[string.Empty + info.ListTournamentGame.Count] = game;
					}
					break;
				}
			}
			foreach (string[] kv in reply)
			{
				if (kv[0] == "state")
				{
					info.state = kv[1];
				}
			}
			tournamentInfo = info;
			if (joinReadyGame && info.checkStartMatches())
			{
				foreach (Tournament_Game game in info.ListTournamentGame.Values)
				{
					if (game.state.Contains("waiting") && (game.Player1_ID == Instance.playerId || game.Player2_ID == Instance.playerId))
					{
						JoinGame(game.lobby_id, tourNow.passWord, "tournament");
						break;
					}
				}
			}
		}, null));
	}

	// The tournament's news for the player (notification=text), shown one by one.
	public static void TournamentCheckNotifications()
	{
		CoroutineManager.Start(Request("tournament.php", "a=notifications\ntour_id=" + tourNow.id + "\n", delegate(List<string[]> reply)
		{
			foreach (string[] kv in reply)
			{
				if (kv[0] == "notification")
				{
					HeaderMenu.ShowNotification(kv[1]);
				}
			}
		}, null));
	}

	public static void TournamentLeave()
	{
		CoroutineManager.Start(Request("tournament.php", "a=leave\ntour_id=" + tid + "\n", delegate(List<string[]> reply)
		{
			tourNow.resetTour();
			mid = 0;
			LoadScene("Lobby");
		}, ShowError));
	}

	#endregion
}
