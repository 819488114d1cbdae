using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

// The game-wide state that outlives scenes: the player, the match being played and its
// multiplayer bookkeeping, the GUI helpers the screens share, scene loading, and the server
// requests (GameManagerRequests.cs, GameManagerMatch.cs).
public partial class GameManager : MonoBehaviour
{
	public enum MoveTypeEnum { sacrifice, endTurn, cast, attack, target }
	public enum DeckBuilderTypeEnum { Normal, AI, meltdown }

	private static GameManager _instance;
	public static GameManager Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("GameManager");
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<GameManager>();
			}
			return _instance;
		}
	}

	// The match: qid 999 is a match against the AI; mid seeds a multiplayer match's randomness.
	public static int mid;
	public static int qid;
	public static int tid;
	public static bool mpIsObserving;
	public static string mpName1 = string.Empty;
	public static string mpName2 = string.Empty;
	public static string mpState = string.Empty;
	public static string mpVictor = string.Empty;
	public static string mpHistory = string.Empty;
	public static string mpw = string.Empty;
	public static int mpTurnIndex;
	public static float mpLastMoveTime;
	public static float mpLastSecondsLeft = 60;
	public static float mpTurnTime = 60;
	public static List<MPGameInfo> mpGames = new List<MPGameInfo>();
	public static bool opponentDisconnected;
	public static DateTime opponentDisconnectTime;
	public static int exitCount;
	public static string missionSetup = string.Empty;
	// The opponent's deck (hero first), set by SetEnemyDeck or by the multiplayer match.
	public static List<int> enemyDeck = new List<int>();

	// Tournaments, ranking, friends, campaign.
	public static TourNow tourNow = new TourNow();
	public static TournamentInfo tournamentInfo = new TournamentInfo();
	public static UserRankingInfo rankingInfo = new UserRankingInfo();
	public static List<FriendInfo> friends = new List<FriendInfo>();
	public static List<CampaignInfo> campaigns = new List<CampaignInfo>();

	// Deck builder and packs.
	public static DeckBuilderTypeEnum deckBuilderType = DeckBuilderTypeEnum.Normal;
	public static List<string> savedDecks = new List<string>();
	public static int deckID = 1;
	public static int cotcPacks;
	public static int dpPacks;
	public static int sfPacks;
	public static int unopenedCOTC;
	public static int unopenedDP;
	public static int unopenedSF;
	public static int unopenedLL;
	public static int unopenedPF;
	public static int unopenedPP;

	// Screens and input.
	public static GameObject screenManagerObject;
	public static string nextSceneName = string.Empty;
	public static List<Rect> buttons = new List<Rect>();
	public static float buttonPressCountdown;
	public static bool isServerProcessing;
	public static bool isOffline;
	public static bool isCardDraging;
	public static GameObject cardDragingObj;
	public static bool forceBuyCrystals;
	public static bool forceUpdate;
	public static bool wasKickedOut;
	public static bool showedUnreadMessages;
	public static int unreadMessages;
	public static Vector3 lastMousePos;
	public static float oneSecond = 1f;
	public static string statusText = string.Empty;
	public static DateTime lastVideoReward;
	public static Texture loadingTexture;
	public static Texture loadingMaskTexture;

	// The decks of offline play, until the server gives the player's own (hero first).
	private const string OFFLINE_DECK = "1,21,21,22,22,23,23,24,24,25,25,26,26,27,27,28,28,29,29,40,40,41,41,71,71,74,74,133,133,196,196";
	private const string OFFLINE_AI_DECK = "13,21,21,22,22,23,23,24,24,25,25,26,26,27,27,28,28,42,42,43,43,46,46,65,65,71,71,72,72,197,197";

	// The player's cards: the active deck (hero first), the whole library and the AI's deck.
	private static List<int> playerDeck = ToCards(OFFLINE_DECK);
	private static List<int> playerLibrary = new List<int>();
	private static List<int> aiDeck = ToCards(OFFLINE_AI_DECK);

	private static GUISkin guiSkin;
	private static GUISkin newGUISkin;

	public string playerName = string.Empty;
	public string playerId = string.Empty;
	public string login = string.Empty;
	public string password = string.Empty;
	public string playerAPIKey = string.Empty;
	public string playerCampaignProgress = string.Empty;
	public int playerLevel = 1;
	public int playerExp;
	public int playerExpPrev;
	public int playerMoney;
	public int playerMoneyPrev;
	public int playerShadowCrystals;
	public int playerRating;
	public int playerDailyRewardCard;
	public bool playerDailyRewardAvailable;
	public bool showGUI = true;
	public int chatEnabled = GamePrefs.GetInt("chat", 1);
	public int chatFilterEnabled = GamePrefs.GetInt("chatFilter", 0);
	public float gameSpeed = 1;
	public float loadSceneCountdown;
	public MatchConnection smartFox = new MatchConnection();

	// The link to the multiplayer match being played (a SmartFox connection in the original
	// client). Here the match goes over the game's pages and is polled while connected.
	public class MatchConnection
	{
		public bool IsConnected;
	}

	private const float MATCH_POLL_SECONDS = 3f;
	private float matchPollCountdown;

	public void Awake()
	{
		if (_instance == null)
		{
			_instance = this;
		}
		buttons.Clear();
		loadingTexture = (Texture)Resources.Load("GUI/loading");
		loadingMaskTexture = (Texture)Resources.Load("GUI/loadingMask");
	}

	public void Update()
	{
		// The GUI hit areas are drawn again each frame.
		buttons.Clear();

		if (buttonPressCountdown > 0)
		{
			buttonPressCountdown -= Time.deltaTime;
		}
		if (loadSceneCountdown > 0)
		{
			loadSceneCountdown -= Time.deltaTime;
		}
		if (Input.GetMouseButtonDown(0))
		{
			lastMousePos = Input.mousePosition;
		}
		else if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			lastMousePos = Input.GetTouch(0).position;
		}

		// The opponent's moves come with the match state, which is polled while playing.
		if (smartFox.IsConnected && mid != 0 && !mpIsObserving && mpState != "finished")
		{
			matchPollCountdown -= Time.deltaTime;
			if (matchPollCountdown <= 0)
			{
				matchPollCountdown = MATCH_POLL_SECONDS;
				LobbyPing();
			}
		}
	}

	#region GUI helpers

	// 1, 2 or 4, from the screen's size.
	public static int GetGUIScale()
	{
		if (Screen.width >= 3200 || Screen.height >= 2000)
		{
			return 4;
		}
		if (Screen.width >= 1600 || Screen.height >= 1000)
		{
			return 2;
		}
		return 1;
	}

	public static GUISkin GetGUISkin()
	{
		if (guiSkin == null)
		{
			guiSkin = Resources.Load<GUISkin>("GUI/GUISkin");
		}
		if (guiSkin != null)
		{
			GUI.skin = guiSkin;
		}
		return GUI.skin;
	}

	public static GUISkin GetNewGUISkin()
	{
		if (newGUISkin == null)
		{
			newGUISkin = Resources.Load<GUISkin>("GUI/NewGUISkin");
		}
		if (newGUISkin != null)
		{
			GUI.skin = newGUISkin;
		}
		return GUI.skin;
	}

	// A GUI button was pressed: the clicks of the next moments are not meant for the cards.
	public static void PressedGUIButton()
	{
		// The countdown runs down in Update: the instance must be there.
		GameManager running = Instance;
		buttonPressCountdown = 0.3f;
	}

	// Whether a screen position falls on a GUI button drawn this frame.
	public bool IsButtonTap(Vector3 screenPos)
	{
		Vector2 guiPos = new Vector2(screenPos.x, Screen.height - screenPos.y);
		for (int i = 0; i < buttons.Count; i++)
		{
			if (buttons[i].Contains(guiPos))
			{
				return true;
			}
		}
		return false;
	}

	public static Rect GetScreenRect()
	{
		return new Rect(0, 0, Screen.width, Screen.height);
	}

	// A window in the middle of the screen.
	public static Rect GetGUIRect()
	{
		int scale = GetGUIScale();
		float width = Mathf.Min(400 * scale, Screen.width);
		float height = Mathf.Min(300 * scale, Screen.height);
		return new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height);
	}

	public static void GUILayoutFullCenter()
	{
		GUILayout.BeginArea(GetScreenRect());
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
	}

	public static void GUILayoutFullCenterEnd()
	{
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	public static void GUILayoutBottomRight()
	{
		GUILayout.BeginArea(GetScreenRect());
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
	}

	public static void GUILayoutBottomRightEnd()
	{
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	public static void GUILayoutBottomLeft()
	{
		GUILayout.BeginArea(GetScreenRect());
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
	}

	public static void GUILayoutBottomLeftEnd()
	{
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	public static void GUILayoutTopCenter()
	{
		GUILayout.BeginArea(GetScreenRect());
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
	}

	public static void GUILayoutTopCenterEnd()
	{
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}

	// Scrolls a scroll view by dragging a finger over it.
	public static Vector2 DragScrollView(Vector2 scrollPosition)
	{
		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			scrollPosition.y += Input.GetTouch(0).deltaPosition.y;
		}
		return scrollPosition;
	}

	public static Sprite GetHeroImage(int hero)
	{
		return Resources.Load<Sprite>("GUI/Heroes/" + hero);
	}

	#endregion

	#region Scenes

	public static void LoadScene(string sceneName)
	{
		Debug.Log("LoadScene " + sceneName);
		nextSceneName = sceneName;
		Instance.loadSceneCountdown = 1f;
		SceneManager.LoadScene(sceneName);
	}

	// Opens the deck builder on the player's deck.
	public static void LoadDeck()
	{
		deckBuilderType = DeckBuilderTypeEnum.Normal;
		LoadScene("DeckBuilder");
	}

	#endregion

	#region Player data

	public static List<int> GetPlayerDeck()
	{
		return new List<int>(playerDeck);
	}

	public static List<int> GetPlayerLibrary()
	{
		return new List<int>(playerLibrary);
	}

	public static int GetLibraryCount(int cardNumberAndSet)
	{
		int count = 0;
		for (int i = 0; i < playerLibrary.Count; i++)
		{
			if (playerLibrary[i] == cardNumberAndSet)
			{
				count++;
			}
		}
		return count;
	}

	public static int GetPlayerMoney()
	{
		return Instance.playerMoney;
	}

	public static int GetPlayerShadowCrystals()
	{
		return Instance.playerShadowCrystals;
	}

	// The experience needed to pass the given level.
	public static int ExpForNextLevel(int level)
	{
		return level * 100;
	}

	public static void SetEnemyDeck(List<int> deck)
	{
		enemyDeck = new List<int>(deck);
	}

	// A deck written as "hero,card,card,...".
	public static void SetEnemyDeck(string deck)
	{
		enemyDeck = ToCards(deck);
	}

	public static List<int> GetAIDeck()
	{
		return new List<int>(aiDeck);
	}

	public static void InsertAIDeck(List<int> deck)
	{
		aiDeck = new List<int>(deck);
	}

	// Whether one of the player's heroes can use the card.
	public static bool CanBuyCard(int cardNumberAndSet)
	{
		for (int i = 0; i < playerLibrary.Count; i++)
		{
			int card = playerLibrary[i];
			if (QuasaRelCard.GetCardInfo(card).cardType == CardTypeEnum.Hero && QuasaRelCard.CheckCard(card, cardNumberAndSet) == 1)
			{
				return true;
			}
		}
		return false;
	}

	// "1,2,3" as numbers; what does not parse is left out.
	private static List<int> ToCards(string csv)
	{
		List<int> cards = new List<int>();
		string[] parts = csv.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < parts.Length; i++)
		{
			int card;
			if (int.TryParse(parts[i].Trim(), out card))
			{
				cards.Add(card);
			}
		}
		return cards;
	}

	private static string ToCsv(List<int> cards)
	{
		return string.Join(",", cards.ConvertAll(c => c.ToString()).ToArray());
	}

	#endregion
}
