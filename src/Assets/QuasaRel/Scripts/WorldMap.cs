/*
 * Drives the world map screen. Start sets up music, revalidates any saved purchase receipt,
 * reschedules Android reminders and decides whether a video reward is due. A short countdown in
 * Update then triggers the daily reward check, announcements and a world fetch, which fills
 * parallel quest lists and gives each quest, plus one reward slot, a distinct random one of eight
 * locations. Clicking a location opens a reward scene or fills infoText for the OnGUI window,
 * whose ACCEPT loads gameplay.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class WorldMap : MonoBehaviour
{
	public Texture2D map;

	public Sprite reward;
	public Sprite videoReward;
	public Image[] locAvatars;

	public bool clicked = false;

	public int currentHero;

	public bool showInfo = false;
	public bool isLoading = false;
	string infoText;
	string infoTitle;

	float startupCountdown;
	bool showVungle;
	int specialLoc;
	/// <summary>
	/// Minimum gap in seconds between video rewards, measured from GameManager.lastVideoReward,
	/// which both this screen and VideoReward stamp.
	/// </summary>
	const int VIDEO_REWARD_SECONDS = 300;

	string[] heroNames = new string[] {
		string.Empty,
		"Boris Skullcrusher",
		"Amber Rain",
		"Victor Heartstriker",
		"Gwenneth Truesight",
		"Nishaven",
		"Eladwen Frostmire",
		"Jericho Spellbane",
		"Zhanna Mist",
		"Lance Shadowstalker",
		"Serena Thoughtripper",
		"Ter Adun",
		"Logan Stonebreaker",
		"Banebow",
		"Baduruu",
		"Majiya",
		"Gravebone",
		"Darkclaw",
		"Moonstalker",
		"Elementalis",
		"Zaladar",
	};

	/// <summary>
	/// Free location slots for the current refresh: ResetLocs refills them with 0-7, and
	/// GetRandomLoc removes each slot it hands out.
	/// </summary>
	List<int> locs = new List<int>();
	List<int> questLocs = new List<int>();

	/// <summary>
	/// Parallel lists in which index i of each list describes the same quest. Each successful
	/// refresh clears and refills all of them together.
	/// </summary>
	List<int> questIds = new List<int>();
	List<string> questTitles = new List<string>();
	List<string> questText = new List<string>();
	List<string> questDecks = new List<string>();
	List<int> questHeroes = new List<int>();
	List<int> questGold = new List<int>();
	List<int> questXP = new List<int>();

	static bool initIAB = false;

	public void Start()
	{
		TexturePreloader.ClearQueue();
		questIds = new List<int>();
		Debug.Log("WorldMap Start");

		AudioManager audioManager = AudioManager.Instance;
		audioManager.ClearPlayList();
		audioManager.AddSongToPlayList("Menu2");
		audioManager.AddSongToPlayList("MenuTheme");
		audioManager.Play();
		startupCountdown = 0.1f;
		GameManager.screenManagerObject = this.gameObject;

		string receipt = GamePrefs.GetString("IAP_receipt", string.Empty);
		if (receipt != string.Empty)
		{
			string productIdentifier = GamePrefs.GetString("IAP_productIdentifier", string.Empty);
			GameManager.ValidateUnibillPurchase(productIdentifier, receipt);

		}
		Utility.FreeMemory();
		ScheduleNotifications();


		// The video offer needs three things: more than 300 seconds since the last reward, an
		// available ad, and fewer than 500 shadow crystals. Otherwise showVungle stays false.
		System.DateTime validationDate = GameManager.lastVideoReward.AddSeconds(VIDEO_REWARD_SECONDS);
		if (System.DateTime.Now.CompareTo(validationDate) > 0)
		{
			Debug.Log("Time for video reward");

			if (Vungle.isAdvertAvailable() && GameManager.Instance.playerShadowCrystals < 500)
			{
				Debug.Log("Video available and player is elegible");
				showVungle = true;
			}
			else
			{				
				Debug.Log("No Video available or player is not elegible");
			}
		}
			
	}

	public void ScheduleNotifications()
	{
		EtceteraAndroid.cancelNotification(12);
		EtceteraAndroid.cancelNotification(8);
		EtceteraAndroid.cancelNotification(0);
		EtceteraAndroid.cancelNotification(1);
		EtceteraAndroid.cancelNotification(2);
		EtceteraAndroid.cancelNotification(3);
		EtceteraAndroid.cancelNotification(5);
		EtceteraAndroid.cancelNotification(7);
		EtceteraAndroid.cancelNotification(14);
		EtceteraAndroid.cancelAllNotifications();
		// Delays are given in seconds, as days times 86400. The last argument equals the day count
		// and matches an id cancelled above.
		EtceteraAndroid.scheduleNotification(1 * 24 * 60 * 60, "QuasaRel", "Your scouts have found a treasure chest! Claim your reward now!", "QuasaRel - News from the land of Balor!", "extraData", 1);
		EtceteraAndroid.scheduleNotification(2 * 24 * 60 * 60, "QuasaRel", "Battles are raging across Balor! Your allies are in need of a hero to lead them!", "QuasaRel - News from the land of Balor!", "extraData", 2);
		EtceteraAndroid.scheduleNotification(3 * 24 * 60 * 60, "QuasaRel", "Your troops are idle and eagerly awaiting your return!", "QuasaRel - News from the land of Balor!", "extraData", 3);		
		EtceteraAndroid.scheduleNotification(5 * 24 * 60 * 60, "QuasaRel", "Darkness is spreading across the land of Balor! Will you help to put an end to the corruption?", "QuasaRel - News from the land of Balor!", "extraData", 5);
		EtceteraAndroid.scheduleNotification(7 * 24 * 60 * 60, "QuasaRel", "Your scouts have found a treasure chest! Claim your reward now!", "QuasaRel - News from the land of Balor!", "extraData", 7);		
		EtceteraAndroid.scheduleNotification(14 * 24 * 60 * 60, "QuasaRel", "Battles are raging across Balor! Your allies are in need of a hero to lead them!", "QuasaRel - News from the land of Balor!", "extraData", 14);
	}

	public void Update()
	{
		if (startupCountdown > 0f) 
		{	//Esto es para empezar a cargar el mundo algo más tarde
			// Counts down 0.1 s only once. After it crosses zero the outer check fails, so the
			// block below runs only on the first frame that reaches zero.
			startupCountdown -= Time.deltaTime;
			if (startupCountdown <= 0f)
			{				
				GameManager.CheckDailyRewards();
				GameManager.GetAnnouncements ();
				RefreshWorld();
				HeaderMenu.Instance.HideHeader();
				HeaderMenu.ShowHelp(HeaderMenu.HelpID.world);
			}
		}

	}

	void ResetLocs()
	{
		for (int i = 0; i < 8; i++)
		{
			locAvatars[i].gameObject.SetActive(false);
		}
		locs.Clear();
		locs.Add(0);
		locs.Add(1);
		locs.Add(2);
		locs.Add(3);
		locs.Add(4);
		locs.Add(5);
		locs.Add(6);
		locs.Add(7);
	}

	int GetRandomLoc()
	{
		// The int Random.Range excludes the maximum, so index runs from 0 to Count - 1. At least
		// one slot must remain, because an empty list makes locs[0] throw.
		int index = Random.Range(0, locs.Count);
		int loc = locs[index];
		locs.RemoveAt(index);
		return loc;
	}

	public void RefreshWorld()
	{
		if (!GameManager.isOffline)
		{
			CoroutineManager.Start(_RefreshWorld());
		}
		else
		{
		}
	}

	IEnumerator _RefreshWorld()
	{
		string formData = "id=world\n";
		NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
		yield return GameManager.Instance.DoPost("world.php", formData, true, result);
		// Unity's == reports a destroyed object as null, so the coroutine stops here if the map
		// was left while the request ran.
		if (this.gameObject == null)
			yield break;
		string message = result.response;
		// A reply starting with KO is ignored and one starting with OK is parsed; any other reply
		// is shown to the player.
		if (message.StartsWith("KO")) 
		{
			
		}
		else if (message.StartsWith("OK"))
		{
			ResetLocs();
			string[] lines = message.Split(new char[] { '\n' });
			int parsedResult;
			Debug.Log("*** World OK");
			questTitles.Clear();
			questText.Clear();
			questHeroes.Clear();
			questDecks.Clear();
			questGold.Clear();
			questXP.Clear();
			questIds.Clear();
			questLocs.Clear();

			// The reward slot is drawn before any quest, so no quest can land on it, and at most
			// seven of the eight slots remain for quests.
			specialLoc = GetRandomLoc();

			// The daily reward takes the slot ahead of the video offer. If neither applies, the
			// slot stays hidden.
			if (GameManager.Instance.playerDailyRewardAvailable)
			{
				locAvatars[specialLoc].sprite = reward;
				locAvatars[specialLoc].gameObject.SetActive(true);
			}
			else if (showVungle)
			{
				locAvatars[specialLoc].sprite = videoReward;
				locAvatars[specialLoc].gameObject.SetActive(true);
			}

			int numQuests = 0;
			if (int.TryParse(lines[1], out parsedResult))
				numQuests = parsedResult;
			int curLine = 2;
			for (int i = 0; i < numQuests; i++)
			{
				int loc = GetRandomLoc();
				// TryParse sets parsedResult to 0 when a field is not a number, so an unreadable
				// id, hero, gold or XP value becomes 0.
				int.TryParse(lines[curLine++], out parsedResult);
				questIds.Add(parsedResult);
				questLocs.Add(loc);
				questTitles.Add(lines[curLine++]);
				questText.Add(lines[curLine++]);
				int.TryParse(lines[curLine++], out parsedResult);
				questHeroes.Add(parsedResult);
				locAvatars[loc].sprite = GameManager.GetHeroImage(parsedResult);
				locAvatars[loc].gameObject.SetActive(true);
				questDecks.Add(lines[curLine++]);
				int.TryParse(lines[curLine++], out parsedResult);
				questGold.Add(parsedResult);
				int.TryParse(lines[curLine++], out parsedResult);
				questXP.Add(parsedResult);
			}

            message = "OK";
        }
        else
        {
            Debug.Log("World error: " + message);
            HeaderMenu.ShowMessageOK(message, null);
        }
    }

	public void OnGUI()
	{
		if (!HeaderMenu.CanDrawOtherGUI())
			return;
		int guiScale = GameManager.GetGUIScale();
		GUISkin skin = GameManager.GetNewGUISkin();
		Rect r = new Rect(0f, 0f, Screen.width, Screen.width);
		r.y -= (Screen.width - Screen.height) / 2;
		r.x = 0f;
		r.y = 0f;
		r.width = 55 * guiScale;
		r.height = 55 * guiScale;

		if (!isLoading && !showInfo)
		{

		}
		if (showInfo)
			GUI.Window(0, GameManager.GetGUIRect(), DrawInfo, infoTitle);

	}

	public void OnButtonLocation(int locNum)
	{
		if (showInfo || isLoading)
			return;
		if (locNum == specialLoc)
		{
			if (GameManager.Instance.playerDailyRewardAvailable)
			{
				isLoading = true;
				GameManager.OpenDailyReward();
				GameManager.LoadScene("DailyReward");
			}
			else if (showVungle)
			{
				// Clearing showVungle and stamping the time before loading starts the 300-second
				// wait at this click and stops the offer from being taken twice.
				isLoading = true;
				showVungle = false;
				GameManager.lastVideoReward = System.DateTime.Now;
				GamePrefs.SetString("lastVideoReward", System.DateTime.Now.ToString());
				GameManager.LoadScene("VideoReward");
			}
		}
		else
		{
			// Each location holds at most one quest per refresh, so at most one entry matches,
			// although the loop still scans them all.
			for (int i = 0; i < questIds.Count; i++)
			{
				if (questLocs[i] == locNum)
				{
					GameManager.qid = questIds[i];
					GameManager.mid = 0;
					GameManager.mpHistory = string.Empty;
					GameManager.mpTurnIndex = 0;
					GameManager.mpIsObserving = false;
					GameManager.SetEnemyDeck(questDecks[i]);
					showInfo = true;
					if (GameManager.isOffline)
						infoText = "Opponent: " + heroNames[questHeroes[i]] + "\nExperience: 0 (offline)\n\n";
					else
						infoText = "Opponent: " + heroNames[questHeroes[i]] + "\nBounty: " + questGold[i] + "g\nExperience: " + questXP[i] + "\n\n";
					infoText += questText[i];
					infoTitle = questTitles[i];
				}
			}
		}
	}

	public void DrawInfo(int id)
	{
		int guiScale = GameManager.GetGUIScale();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		// GUI.skin styles are shared by all GUI code, so each alignment change is restored right
		// after its use.
		TextAnchor oldAnchor = GUI.skin.box.alignment;
		GUI.skin.box.alignment = TextAnchor.MiddleCenter;
		GUILayout.Box(infoText);
		GUI.skin.box.alignment = oldAnchor;
		GUILayout.Space(-20 * guiScale);
		GUILayout.BeginHorizontal();

		GUILayout.FlexibleSpace();
		oldAnchor = GUI.skin.button.alignment;
		GUI.skin.button.alignment = TextAnchor.MiddleCenter;
		if (GUILayout.Button("ACCEPT"))
		{
			GameManager.LoadScene("Gameplay");
			showInfo = false;
			infoText = string.Empty;
			// isLoading stops further location clicks from acting while Gameplay loads.
			isLoading = true;
		}
		if (GUILayout.Button("CANCEL"))
		{
			showInfo = false;
			infoText = string.Empty;
		}
		GUI.skin.button.alignment = oldAnchor;
		GUILayout.FlexibleSpace();

		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
	}
}
