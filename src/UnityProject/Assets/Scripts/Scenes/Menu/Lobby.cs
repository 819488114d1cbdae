/*
 * Runs the multiplayer lobby screen. On start it resets the menu music, asks GameManager for the
 * game and friends lists, restores the last chosen tab and preloads card textures for the player's
 * deck. Server results land in GameManager.mpGames, and OnLobbyUpdated rebuilds the row objects
 * from them, filtered by selectedGameType. The tab buttons, the search box, Refresh and a
 * countdown in Update all call GameManager.LobbyList with that same callback. Clicking a row
 * either joins the game or opens the password box, which saves the game's index and type for the
 * later submit. The friends panel and the friend-request dialog are drawn with immediate-mode GUI
 * in OnGUI, and their actions reach GameManager's friend calls through _friendName and playerId.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using System;

public class Lobby : MonoBehaviour
{
	/// <summary>
	/// Seconds between automatic lobby refreshes: Update counts refreshCountdown down from this
	/// value and resets it after each request.
	/// </summary>
	private const float REFRESH_TIME 		= 30.0f;
	/// <summary>
	/// Interval for reloading the friends list; its timer in Update runs apart from the lobby timer
	/// and is never paused.
	/// </summary>
	private const float REFRESH_FRIEND_TIME	= 30.0f;
	bool startGameed = false;

	public GameObject	lobbyListPrefab;
	public GameObject lobbyListContent;

	List<LobbyListItem> lobbyList = new List<LobbyListItem>();

	public GameObject buttonRatedOn;
	public GameObject buttonRatedOff;
	public GameObject buttonCustomOn;
	public GameObject buttonCustomOff;
	public GameObject buttonMeltdownOn;
	public GameObject buttonMeltdownOff;
	public Text buttonBattleText;

	public GameObject searchBox;
	public InputFieldSE searchField;
	public GameObject createBox;
	public InputFieldSE createPasswordField;
	public GameObject passwordBox;
	public InputFieldSE passwordField;
	public Scrollbar scrollbar;

	float refreshCountdown 	= REFRESH_TIME;
	float refreshFriendCountdown = REFRESH_FRIEND_TIME;

	int exitCount = 0;

	bool showCreate 		= false;
	/// <summary>
	/// Index into GameManager.mpGames, not a lobby id. It is saved when a passworded row is clicked
	/// and used on submit, so it only names the same game while mpGames keeps its order.
	/// </summary>
	int showPWIndex 		= 0;
	bool showPW 			= false;
	bool showSearchBox 		= false;
	bool showTournaments    = false;

	string pw 				= string.Empty;
	/// <summary>
	/// Game type of the passworded game, copied from mpGames on click and forwarded to
	/// LobbyJoinGame on submit.
	/// </summary>
	string type 			= "normal";
	string searchString 	= string.Empty;

	bool showConfirmWaitingBox 	= false;
	Vector2 listFriendScrollPosition;
	/// <summary>
	/// friendName holds the Add text field, while _friendName holds the target of a pending remove,
	/// cancel, accept or deny. It is set when the button is pressed and read later by the dialog
	/// callbacks.
	/// </summary>
	string friendName = string.Empty;
	string _friendName = string.Empty;
	string playerId;
	
	/// <summary>
	/// gameType and gameTypeDisplay are parallel lists: the same index gives the key and its label.
	/// For example, index 2 is "tournament/normal", shown as "constructed tournament".
	/// </summary>
	List<string> gameType 		= new List<string>(new string[]{"normal", "meltdown", "tournament/normal", "tournament/meltdown", "tournament/draft"});
	List<string> gameTypeDisplay 	= new List<string>(new string[]{"normal", "meltdown", "constructed tournament", "meltdown tournament", "draft tournament"});
	/// <summary>
	/// choosenGameSize indexes this list, so 0 means "8".
	/// </summary>
	List<string> gameSize 		= new List<string>(new string[]{"8", "4"});
	bool showGameTypeList 	= false;
	bool showGameSizeList 	= false;
	int choosenGameType 	= 0;
	int choosenGameSize 	= 0;
	string tourSizeStr      = "8";
	public bool showGameType = false;

	/// <summary>
	/// Picks both the row filter in OnLobbyUpdated and the action of OnButtonBattle; the tab
	/// handlers set it to "rated", "custom" or "meltdown".
	/// </summary>
	public string selectedGameType = "rated";
	static string lastGameType = "rated"; //static variable, retains value between scenes/function calls

	// Use this for initialization
	public void Start() {
		// The coroutine is needed because _Start yields once before hiding the header.
		CoroutineManager.Start (_Start());
    }

	public IEnumerator _Start () {
		startGameed = false;
		selectedGameType = "rated";

		playerId = GameManager.Instance.playerId;

		//Music
		AudioManager am = AudioManager.Instance;
		am.ClearPlayList();
		am.AddSongToPlayList("Menu2");
		am.AddSongToPlayList("MenuTheme");
		am.Play();

		HeaderMenu header = HeaderMenu.Instance;
		// Everything after this yield, including the first lobby request, runs one frame later
		// than the music setup.
		yield return null;
		header.HideHeader();


		// Starts a lobby request; OnLobbyUpdated is passed as the callback that redraws the rows.
		GameManager.LobbyList(searchString, OnLobbyUpdated);
		GetFriendsList();
		GameManager.screenManagerObject	= this.gameObject;
		GameManager.mid					= 0;
		GameManager.exitCount			= 0;
		HeaderMenu.ShowHelp(HeaderMenu.HelpID.challenge, null);

		// _Start first forces "rated" and then re-applies the remembered tab. Each tab handler
		// also rebuilds rows from whatever mpGames holds at this moment.
		if (lastGameType == "rated") {
			OnButtonRated();
		} else if (lastGameType == "custom") {
			OnButtonCustom();
		} else if (lastGameType == "meltdown") {
			OnButtonMeltdown();
		}

		//Precache all card textures so that the first load isnt slow
		List<string> uniqueAssets = new List<string>();
		List<int> cards = GameManager.GetPlayerDeck();
		for (int i=0; i<cards.Count; i++) {

			string filename = QuasaRelCard.GetTextureFilename(cards[i]);

			if (!uniqueAssets.Contains(filename)) {
				if ((AssetBundleManager.AssetShouldExist(filename)) && (!AssetBundleManager.AssetWasCached(filename))) {
					TexturePreloader.PreloadTexture(filename);
					uniqueAssets.Add(filename);
					// A filename ending in "f" also preloads the same name with "m" appended, so
					// "xf" loads "xf" and "xfm".
					if (filename.EndsWith("f")) {
						filename += "m";
						TexturePreloader.PreloadTexture(filename);
						uniqueAssets.Add(filename);
					}
				}
			}
		}
	}
	
	
	/// <summary>
	/// Destroys every existing row, then creates one row for each mpGames entry that passes the tab
	/// filter. Rated skips rated "0" and meltdown games, custom skips rated "1" and meltdown games,
	/// and meltdown keeps only meltdown games. rated is compared as a string, so any value other
	/// than "0" or "1" passes both the rated and custom filters.
	/// </summary>
	public void OnLobbyUpdated() {

		for (int i=0; i<lobbyList.Count; i++) {
			Destroy(lobbyList[i].gameObject);
		}
		lobbyList.Clear();

		for (int i=0; i<GameManager.mpGames.Count; i++) {
			MPGameInfo info = GameManager.mpGames[i];
			if (selectedGameType == "rated") {
				if (info.rated == "0")
					continue;
				if (info.type == "meltdown")
					continue;
			} else if (selectedGameType == "custom") {
				if (info.rated == "1")
					continue;
				if (info.type == "meltdown")
					continue;
			} else if (selectedGameType == "meltdown") {
				if (info.type != "meltdown")
					continue;
			}


			GameObject listItem = (GameObject)Instantiate(lobbyListPrefab);
			LobbyListItem listItemCode = listItem.GetComponent<LobbyListItem>();
			// worldPositionStays is false, so the prefab keeps its local layout under the scroll
			// content.
			listItem.transform.SetParent(lobbyListContent.gameObject.transform, false);
			lobbyList.Add(listItemCode);

			// The id and manager reference let the row report clicks back through OnListItemClick.
			listItemCode.lobbyId = info.id;
			listItemCode.manager = this;

			//Name
			if (info.state == "finished" && info.victor == info.player1) {
				listItemCode.player1Name.text = "<color=#00ff00>" + info.player1 + "</color>\nRating: " + info.rating1;
			} else {
				listItemCode.player1Name.text = info.player1 + "\nRating: " + info.rating1;
			}
			// Names starting with "*" swap the normal frame for the epic one; each rebuild uses
			// fresh instances, so nothing needs to be switched back.
			if (info.player1.StartsWith("*")) {
				listItemCode.player1Frame.gameObject.SetActive(false);
				listItemCode.player1FrameEpic.gameObject.SetActive(true);
			}

			//Hero
			if (info.state == "waiting") {
				listItemCode.player2Name.text = string.Empty;
				listItemCode.player1Hero.sprite = GameManager.GetHeroImage(0);
				listItemCode.player2Hero.enabled = false;
				listItemCode.player2Frame.enabled = false;
				listItemCode.status.text = "Waiting";
				if (info.needPw == "1") {
					listItemCode.status.text += " (pw)";
				}
				listItemCode.status.text += "... " + info.created;
			} else {
				int heroId = 0;

				// TryParse sets heroId to 0 on failure, so an unparsable hero string shows hero
				// image 0; heroId is reused for player 2.
				int.TryParse(info.hero1, out heroId);
				listItemCode.player1Hero.sprite = GameManager.GetHeroImage(heroId);

				int.TryParse(info.hero2, out heroId);
				listItemCode.player2Hero.sprite = GameManager.GetHeroImage(heroId);

				//Name
				if (info.state == "finished" && info.victor == info.player2) {
					listItemCode.player2Name.text = "<color=#00ff00>" + info.player2 + "</color>\nRating: " + info.rating2;
				} else {
					listItemCode.player2Name.text = info.player2 + "\nRating: " + info.rating2;
				}
				if (info.player2.StartsWith("*")) {
					listItemCode.player2Frame.gameObject.SetActive(false);
					listItemCode.player2FrameEpic.gameObject.SetActive(true);
				}

				//Description
				if (info.created != "now") {
					listItemCode.status.text = info.state + ", created " + info.created + " ago";
				} else {
					listItemCode.status.text = info.state;
				}
			}
		}
		// Resets the scrollbar to value 1 after every rebuild, so the view jumps back to that end
		// of the list.
		scrollbar.value = 1;
	}

	/// <summary>
	/// Each tab handler writes both the instance and the static type and turns on exactly one On
	/// button of the three pairs. It then refilters the cached list without asking the server.
	/// </summary>
	public void OnButtonRated() {
		selectedGameType = "rated";
		lastGameType = "rated";
		buttonBattleText.text = "Battle!";
		buttonRatedOn.SetActive(true);
		buttonRatedOff.SetActive(false);
		buttonCustomOn.SetActive(false);
		buttonCustomOff.SetActive(true);
		buttonMeltdownOn.SetActive(false);
		buttonMeltdownOff.SetActive(true);
		OnLobbyUpdated();
	}

	public void OnButtonCustom() {
		selectedGameType = "custom";
		lastGameType = "custom";
		buttonBattleText.text = "Create";
		buttonRatedOn.SetActive(false);
		buttonRatedOff.SetActive(true);
		buttonCustomOn.SetActive(true);
		buttonCustomOff.SetActive(false);
		buttonMeltdownOn.SetActive(false);
		buttonMeltdownOff.SetActive(true);
		OnLobbyUpdated();
	}

	public void OnButtonMeltdown() {
		selectedGameType = "meltdown";
		lastGameType = "meltdown";
		buttonBattleText.text = "Meltdown!";
		buttonRatedOn.SetActive(false);
		buttonRatedOff.SetActive(true);
		buttonCustomOn.SetActive(false);
		buttonCustomOff.SetActive(true);
		buttonMeltdownOn.SetActive(true);
		buttonMeltdownOff.SetActive(false);
		OnLobbyUpdated();
	}

	public void OnButtonSearch() {
		// buttonPressCountdown blocks presses while it is above zero.
		if (GameManager.buttonPressCountdown > 0)
			return;
		showSearchBox 				= true;
		searchField.text 			= searchString;
		searchBox.SetActive 		(true);
		// Focus moves into the field only on non-mobile platforms.
		if (!Application.isMobilePlatform) {
			EventSystem.current.SetSelectedGameObject(searchField.gameObject, null);
			searchField.ActivateInputField();
		}
	}

	/// <summary>
	/// Cancel clears the search term and reloads the full list; the other search buttons close the
	/// box with their own term.
	/// </summary>
	public void OnButtonSearchCancel() {
		showSearchBox = false;
		searchBox.SetActive (false);

		searchString = string.Empty;
		GameManager.LobbyList(searchString, OnLobbyUpdated);
	}

	public void OnButtonSearchMyGames() {
		searchString = GameManager.Instance.playerName;
		searchString = searchString.Replace("*", string.Empty); //No epic stars in search
		GameManager.LobbyList(searchString, OnLobbyUpdated);

		showSearchBox = false;
		searchBox.SetActive (false);
	}

	public void OnButtonSearchSearch() {
		searchString = searchField.text;
		GameManager.LobbyList(searchString, OnLobbyUpdated);

		showSearchBox = false;
		searchBox.SetActive (false);		
	}

	public void OnButtonPasswordCancel() {
		showPW = false;
		passwordBox.SetActive(false);
	}

	/// <summary>
	/// Joins with the index and type saved in OnListItemClick and the typed password.
	/// </summary>
	public void OnButtonPasswordSubmit() {
		showPW = false;
		passwordBox.SetActive(false);

		GameManager.PressedGUIButton();

		GameManager.LobbyJoinGame(showPWIndex, passwordField.text, type);
	}

	public void OnButtonCreateCancel() {
		showCreate = false;
		createBox.SetActive(false);
	}

	public void OnButtonCreateSubmit() {
		showCreate = false;
		createBox.SetActive(false);

		pw = createPasswordField.text;
		// 99999 seconds (about 27.8 hours) keeps the auto-refresh from firing while the create
		// request runs, until something resets the countdown.
		refreshCountdown = 99999;
		
		GameManager.PressedGUIButton();
		GameManager.LobbyCreateGame(pw);
	}

	/// <summary>
	/// The debounce check comes before PressedGUIButton. The busy, loading and scene checks come
	/// after it, so the press is recorded even when it is then ignored.
	/// </summary>
	public void OnButtonBattle() {
		if (GameManager.buttonPressCountdown > 0)
			return;

		GameManager.PressedGUIButton();

		if (GameManager.isServerProcessing)
			return;
		if (HeaderMenu.loadingCountdown > 0)
			return;
		if (GameManager.Instance.loadSceneCountdown > 0)
			return;

		if (selectedGameType == "rated") {
			pw = string.Empty;
			refreshCountdown = 99999;		
			GameManager.exitCount = 2;
			GameManager.LobbyQuickGame();

		} else if (selectedGameType == "custom") {

			showCreate = true;

			pw = string.Empty;
			createPasswordField.text = string.Empty;
			createBox.SetActive(true);
			if (!Application.isMobilePlatform) {
				EventSystem.current.SetSelectedGameObject(createPasswordField.gameObject, null);
				createPasswordField.ActivateInputField();
			}

			GameManager.cotcPacks = 0;
			GameManager.dpPacks = 0;
			GameManager.sfPacks = 0;
			// The tournaments view presets type 2 ("tournament/normal") and size 0 ("8");
			// otherwise the type becomes 0 ("normal") and the size is left as it was.
			if (showTournaments) {
				choosenGameSize = 0;
				choosenGameType = 2;
			} else {
				choosenGameType = 0;
			}

		} else if (selectedGameType == "meltdown") {
			pw = string.Empty;

			GameManager.cotcPacks = 0;
			GameManager.dpPacks = 0;
			GameManager.sfPacks = 0;
			GameManager.LoadScene("MeltdownSelect");
		}

	}

	/// <summary>
	/// Same guard order as OnButtonBattle, then reloads with the current search term.
	/// </summary>
	public void OnButtonRefresh() {
		if (GameManager.buttonPressCountdown > 0)
			return;

		GameManager.PressedGUIButton();
		if (GameManager.isServerProcessing)
			return;
		if (HeaderMenu.loadingCountdown > 0)
			return;
		if (GameManager.Instance.loadSceneCountdown > 0)
			return;
		GameManager.LobbyList(searchString, OnLobbyUpdated);
	}

	
	public void OnListItemClick(int lobbyId) {
		if (GameManager.buttonPressCountdown > 0)
			return;

		// Maps the row's lobby id to its current index in mpGames. If the list changed and the id
		// is gone, i stays -1 and the click is dropped.
		int i=-1;
		for (int j=0; j<GameManager.mpGames.Count; j++) {
			if (GameManager.mpGames[j].id == lobbyId) {
				i = j;
				break;
			}
		}
		if (i==-1)
			return;

		// Clicks do nothing while a password, search, friend-confirm, header message or game-type
		// dialog is open.
		if (!showPW && !showSearchBox && !showConfirmWaitingBox && !HeaderMenu.IsShowingMessage() && !showGameType) {
			// Only a waiting game that needs a password opens the box; every other game is joined
			// directly with an empty password.
			if (GameManager.mpGames[i].needPw == "1" && GameManager.mpGames[i].state == "waiting") {
				showPWIndex = i;
				showPW = true;
				pw = string.Empty;
				type = GameManager.mpGames[i].type;
				passwordField.text = string.Empty;
				passwordBox.SetActive(true);
			} else {
				GameManager.LobbyJoinGame(i, string.Empty, GameManager.mpGames[i].type);
			}
		}
	}
	
	// Update is called once per frame
	public void Update() {
		// The lobby timer ticks only with no box open, no search term, the server idle and the
		// header allowing GUI. It pauses instead of resetting: after 20 s, opening the search box
		// leaves 10 s for after it closes.
		if ((!searchBox.activeSelf) && (!passwordBox.activeSelf) && (searchString == string.Empty) && (!createBox.activeSelf) && (!showSearchBox) && (!showCreate) && !GameManager.isServerProcessing && HeaderMenu.CanDrawOtherGUI()) {
			refreshCountdown -= Time.deltaTime;
			if (refreshCountdown <= 0) {
				refreshCountdown = REFRESH_TIME;
				GameManager.LobbyList(searchString, OnLobbyUpdated);
			}
		}
		refreshFriendCountdown -= Time.deltaTime;
		if (refreshFriendCountdown <= 0) {
			refreshFriendCountdown = REFRESH_FRIEND_TIME;
			GetFriendsList();
		}
	}
	
	/// <summary>
	/// Drawn through Unity's immediate-mode GUI, and skipped entirely while the create box is
	/// shown.
	/// </summary>
	public void OnGUI() {
		if (!HeaderMenu.CanDrawOtherGUI())
			return;
		
		int guiScale = GameManager.GetGUIScale();
		GameManager.GetGUISkin();

		if (!showCreate) {

			//TOP RIGHT OPTIONS
			Rect rect = new Rect(0, 0, 160*guiScale, 46*guiScale);
			if (BuildConfig.enableTournament) {
				// At scale 1, Matches spans from width-305 to width-155 and Tournaments from
				// width-150 to the edge, leaving a 5-pixel gap.
				rect = new Rect(Screen.width-305*guiScale, 0, 150*guiScale, 46*guiScale);
				if (GUI.Button(rect, "Matches")) {
					showTournaments 	= false;
					searchString = string.Empty;
				}
				rect = new Rect(Screen.width-150*guiScale, 0, 150*guiScale, 46*guiScale);
				if (GUI.Button(rect, "Tournaments")) {
					showTournaments 	= true;
					searchString = string.Empty;
				}
			}


			DrawFriendsBox();

			if (showConfirmWaitingBox)
			{
				DrawConfirmWaitingBox();
			}
		}
		
	}

	/// <summary>
	/// Draws a centered 480x320 box at the GUI scale. Box and button alignment are changed and then
	/// restored from temp so later GUI drawing is unaffected.
	/// </summary>
	public void DrawConfirmWaitingBox() {
		int guiScale = GameManager.GetGUIScale();
		GUILayout.BeginArea(new Rect((Screen.width-480*guiScale)/2, (Screen.height-320*guiScale)/2, 480*guiScale, 320*guiScale));
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
		TextAnchor temp = GUI.skin.box.alignment;
		GUI.skin.box.alignment = TextAnchor.MiddleCenter;
		GUILayout.Box("Would you like to accept " + _friendName + "'s friend request?");
		GUI.skin.box.alignment = temp;
		// The negative space pulls the button row up against the message box.
		GUILayout.Space(-25);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		temp = GUI.skin.button.alignment;
		GUI.skin.button.alignment = TextAnchor.MiddleCenter;
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("Accept")) {
			_OkConfirm();
			showConfirmWaitingBox = false;
		}
		Rect rect = new Rect(0, 0, Screen.width, Screen.height);
		GUILayout.FlexibleSpace();
		// After each button a full-screen rectangle is added to GameManager.buttons.
		GameManager.buttons.Add(rect);
		if (GUILayout.Button("Deny")) {
			_CancelConfirm();
			showConfirmWaitingBox = false;
		}
		rect = new Rect(0, 0, Screen.width, Screen.height);
		GUILayout.FlexibleSpace();
		GameManager.buttons.Add(rect);
		if (GUILayout.Button("Cancel")) {
			_Cancel();
			showConfirmWaitingBox = false;
		}
		rect = new Rect(0, 0, Screen.width, Screen.height);
		GameManager.buttons.Add(rect);
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUI.skin.button.alignment = temp;
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}


	/// <summary>
	/// The friends panel has two parallel columns: names, green for state "friend" and gray
	/// otherwise, and a matching action button for each state. "friend" removes after confirming
	/// and "waiting" cancels the request. "confirm" opens the accept/deny/cancel box on the next
	/// OnGUI pass.
	/// </summary>
	public void DrawFriendsBox() {
		int guiScale = GameManager.GetGUIScale();

		Rect rect 	= new Rect(0, 40*guiScale, 250*guiScale, 250*guiScale);
		GUI.Box(rect, string.Empty);
		
		Rect listRectArea = new Rect(rect.x + 10*guiScale, rect.y + 15*guiScale, rect.width - 30*guiScale, rect.height - 20*guiScale);		
		GUILayout.BeginArea (listRectArea);
		GUILayout.BeginVertical();
		GUILayout.BeginVertical();
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
	    GUILayout.Label("Name");
		GUILayout.FlexibleSpace();								
		GUILayout.FlexibleSpace();
		GUILayout.Label("Status");
		GUILayout.FlexibleSpace();	
		GUILayout.EndHorizontal();
		
		GUILayout.EndVertical();
		
		listFriendScrollPosition = GUILayout.BeginScrollView(listFriendScrollPosition, GUILayout.Width (listRectArea.width - 5), GUILayout.Height (listRectArea.height - 70));

		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();

		for (int i=0; i<GameManager.friends.Count; i++) 
		{
			if(GameManager.friends[i].state == "friend")
			{
				GUI.color = Color.green;
				GUILayout.Label (GameManager.friends[i].name, GUILayout.Height(22*guiScale));
			}
			else
			{
				GUI.color = Color.gray;
				GUILayout.Label (GameManager.friends[i].name, GUILayout.Height(22*guiScale));
			}
		}
		GUILayout.EndVertical();

		GUILayout.FlexibleSpace();
		GUILayout.FlexibleSpace();

		GUILayout.BeginVertical();

		for (int i=0; i<GameManager.friends.Count; i++) 
		{
		    
			if(GameManager.friends[i].name != string.Empty && GameManager.friends[i].state == "friend")
			{
				GUILayout.BeginHorizontal();
				// GUI.color is set back to white because the name loop left it green or gray.
				GUI.color = Color.white;
				if (GUILayout.Button("Remove", "button_box", GUILayout.Height(22*guiScale))) 
				{
					_friendName = GameManager.friends[i].name;
					HeaderMenu.ShowMessageOKCancel("Do you want to remove " + _friendName + " from your friends list?", _OkRemove, _Cancel);
				}
				GUILayout.EndHorizontal();
			}else if(GameManager.friends[i].name != string.Empty && GameManager.friends[i].state == "waiting")
			{
				GUILayout.BeginHorizontal();
				GUI.color = Color.white;
				if (GUILayout.Button("Remove", "button_box", GUILayout.Height(22*guiScale))) 
				{
					_friendName = GameManager.friends[i].name;
					HeaderMenu.ShowMessageOKCancel("Do you want to cancel the request to " + _friendName + "?", _OkCancel, _Cancel);
				}
				GUILayout.EndHorizontal();
			}
			else if(GameManager.friends[i].state == "confirm")
			{
				GUILayout.BeginHorizontal();
				GUI.color = Color.white;
				if (GUILayout.Button("Waiting", "button_box", GUILayout.Height(22*guiScale))) 
				{
					_friendName = GameManager.friends[i].name;
					showConfirmWaitingBox = true;
				}
				GUILayout.EndHorizontal();
			}
		}
		
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.EndScrollView();
		
		
		GUILayout.FlexibleSpace();
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		
		// The text field and Add button use absolute GUI calls, so their coordinates are relative
		// to the surrounding area, 65 scaled pixels above its bottom.
		float boxHeight = rect.height;
		rect		    = new Rect();
		rect.width 		= 120*guiScale;
		rect.height 	= 25*guiScale;
		rect.x 			= 10*guiScale;
		rect.y 			= boxHeight - 65*guiScale;
		
		friendName		= GUI.TextField(rect, friendName, 128);
		
		rect.width 		= 85*guiScale;
		rect.height 	= 25*guiScale;
		rect.x 			= 135*guiScale;
		rect.y 			= boxHeight - 65*guiScale;
		
		if (GUI.Button(rect, "Add", "button_box")) {

			// The name is sent only if it exactly matches no entry in the list, compared
			// case-sensitively.
			bool process = false;
			for (int i=0; i<GameManager.friends.Count; i++) {
				Debug.Log(GameManager.friends[i].name);
								
				if(friendName == GameManager.friends[i].name)
				{
					process = true;
					break;
				}
			}
			if (!process) {			
				AddFriend(friendName);
			}
			// Assigning the field's result with an empty string clears the typed name after Add.
			friendName	= GUI.TextField(rect, string.Empty, 128);
		}

		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	/// <summary>
	/// Lays the ranking box out on a 760x620 reference grid stretched to the screen. At width 1520,
	/// guiXNew is 2 and the box starts at x 1520-1510 = 10.
	/// </summary>
	public void DrawUserRankingBox() {
		int guiScale = GameManager.GetGUIScale();

		float guiXNew = Screen.width / 760f;
		float guiYNew = Screen.height / 620f;

		Rect rect 	= new Rect(Screen.width - 755*guiXNew, 70*guiYNew, 250*guiXNew, 150*guiYNew);
		GUI.Box(rect, string.Empty);
		
		Rect listRectArea = new Rect(rect.x + 10*guiXNew, rect.y + 15*guiYNew, rect.width - 30*guiXNew, rect.height - 20*guiYNew);
		GUILayout.BeginArea (listRectArea);
		GUILayout.BeginVertical();
		GUILayout.Space(15);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("Rank: ", GUILayout.Height (20*guiScale));
		GUILayout.FlexibleSpace();
		GUILayout.Label(GameManager.rankingInfo.rank, GUILayout.Height (20*guiScale));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();

		GUILayout.Space(5);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("Division: ", GUILayout.Height (20*guiScale));
		GUILayout.FlexibleSpace();
		GUILayout.Label(GameManager.rankingInfo.division, GUILayout.Height (20*guiScale));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();

		GUILayout.Space(5);
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("League: ", GUILayout.Height (20*guiScale));
		GUILayout.FlexibleSpace();
		GUILayout.Label(GameManager.rankingInfo.league, GUILayout.Height (20*guiScale));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.EndVertical();
		
		GUILayout.EndArea ();
	}

	/// <summary>
	/// The dialog callbacks act on the name that was stored when the triggering button was pressed;
	/// _Cancel is passed where a cancel callback is required and does nothing.
	/// </summary>
	private void _OkRemove()
	{
		RemoveFriend(_friendName);
	}
	private void _OkCancel()
	{
		CancelFriend(_friendName);
	}
	private void _OkConfirm()
	{
		AcceptFriend(_friendName);
	}
	private void _CancelConfirm()
	{
		DenyFriend(_friendName);
	}
	private void _Cancel()
	{
	}

	/// <summary>
	/// Each wrapper forwards the playerId read in _Start to the matching GameManager friend call.
	/// </summary>
	protected void GetFriendsList()
	{
		GameManager.LoadAllFriend(playerId);
	}
	
	protected void AddFriend(string _friendName)
	{
		GameManager.AddFriend(playerId, _friendName);
	}
	
	protected void AcceptFriend(string fName)
	{
		GameManager.AcceptFriend(playerId, fName);
	}
	
	protected void DenyFriend(string fName)
	{
		GameManager.DenyFriend(playerId, fName);
	}
	
	protected void CancelFriend(string fName)
	{
		GameManager.CancelFriend(playerId, fName);
	}
	
	protected void RemoveFriend(string fName)
	{
		GameManager.RemoveFriend(playerId, fName);
	}
}
