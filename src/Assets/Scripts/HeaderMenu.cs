/*
 * Runs a persistent header overlay that also hosts the game's shared dialogs. A single instance is
 * found by name or created from a resource and kept across scene loads. It owns the slide-in
 * header bar, a timed notification queue, the loading image, the OK, OK-Cancel and avatar message
 * panels, the help and options panels, the login forms and the sliding chat panel. Each frame,
 * Update recomputes the header scale and position, ticks the countdowns, polls tournament
 * notifications and handles the Enter and Tab keys, while OnGUI draws the header texture, the
 * front notification and the loading image with immediate-mode GUI. Static Show* methods store one
 * pending callback that the matching button handler later runs and clears, and OnLevelWasLoaded
 * decides which panels each scene shows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using I2.Loc;
using TMPro;
using UIWidgets;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class HeaderMenu : MonoBehaviour
{
	/// <summary>
	/// Parameterless callback type held in the callbackFunction and callbackCancelFunction slots; a
	/// dialog's button handler invokes it once and then clears the slot.
	/// </summary>
	public delegate void CallbackFunction();

	/// <summary>
	/// Help topics; their integer values are what the helpViewed pref stores as a comma list, so
	/// reordering or inserting members changes which saved topics count as viewed, and Init's
	/// default list 0 to 13 covers sacrifice through world.
	/// </summary>
	public enum HelpID
	{
		sacrifice,
		sacrificeMore,
		sacrificeSkip,
		action0,
		action1,
		allies,
		cardView,
		enemyCard,
		allyAttack,
		allyAbility,
		heroView,
		heroAbility,
		target,
		world,
		newLevelTwo,
		newLevel,
		deckBuilder,
		merchant,
		dragAndDrop,
		challenge,
		meltdown,
		dailyRewards,
		videoRewards,
		chat,
		reset
	}

	private const float NOTIFY_TIME = 5f;

	private const float HEADER_TIME = 0.5f;

	private const float HEADER_MENU_TIME = 0.25f;

	/// <summary>
	/// Local x positions used by OnButtonChatToggle: the panel is tweened to -626 when hiding and
	/// to -7 when showing.
	/// </summary>
	private const float CHAT_HIDDEN_LOC_X = -626f;

	private const float CHAT_SHOWN_LOC_X = -7f;

	public GameObject fadePanel;

	public GameObject bottomPanel;

	public GameObject loginPanel;

	public GameObject menuButtonRight;

	public Combobox loginComboLanguage;

	public GameObject loginMusicOn;

	public GameObject loginMusicOff;

	public TextMeshProUGUI loginVersion;

	public GameObject loginMenu;

	public Text loginEmail;

	public GameObject loginLoginPanel;

	public GameObject loginCreatePanel;

	public InputFieldSE loginLoginEmail;

	public InputFieldSE loginLoginPassword;

	public Toggle loginLoginRememberMe;

	public Text loginLoginMessage;

	public InputFieldSE loginCreateEmail;

	public InputFieldSE loginCreatePassword;

	public Text loginCreateMessage;

	public GameObject worldPanel;

	public Image avatarImage;

	public Text levelText;

	public Image expBar;

	public Text expText;

	public Text scText;

	public Text goldText;

	public Text pointsText;

	public GameObject newMail;

	public Text newMailText;

	public GameObject statusPanel;

	public Image statusAvatarImage;

	public Text statusLevelText;

	public Text statusText;

	public GameObject chatPanel;

	public GameObject chatClickPanel;

	public ScrollRect chatScroll;

	public GameObject chatTabGlobalOn;

	public GameObject chatTabGlobalOff;

	public GameObject chatTab2On;

	public GameObject chatTab2Off;

	public Text chatTab2TextOn;

	public Text chatTab2TextOff;

	public GameObject chatTab3On;

	public GameObject chatTab3Off;

	public Text chatTab3TextOn;

	public Text chatTab3TextOff;

	public InputFieldSE chatInput;

	public Text chatNew;

	public GameObject chatLinePrefab;

	public GameObject chatContainer;

	public GameObject topNotification;

	public GameObject tooltipLeft;

	public GameObject tooltipRight;

	public GameObject okPanel;

	public Text okPanelText;

	public GameObject infoPanel;

	public Text infoPanelText;

	public GameObject okCancelPanel;

	public Text okCancelPanelText;

	public Text okCancelPanelButtonOkText;

	public Text okCancelPanelButtonCancelText;

	public GameObject helpPanel;

	public GameObject helpWelcomeActive;

	public GameObject helpCardInfoActive;

	public GameObject helpGameRulesActive;

	public GameObject helpFAQActive;

	public GameObject helpTextWelcome;

	public GameObject helpTextCardInfo;

	public GameObject helpTextGameRules;

	public GameObject helpTextFAQ;

	public GameObject optionsPanel;

	public GameObject optionsSoundActive;

	public GameObject optionsChatActive;

	public GameObject optionsGameplayActive;

	public GameObject optionsLanguageActive;

	public GameObject optionsTextSound;

	public GameObject optionsTextChat;

	public GameObject optionsTextGameplay;

	public GameObject optionsTextLanguage;

	public Text optionsAPIKeyText;

	public Toggle optionsToggleMusic;

	public Toggle optionsToggleSound;

	public Toggle optionsToggleTurnNotification;

	public Toggle optionsToggleEnableChat;

	public Toggle optionsToggleFilter;

	public Slider optionsSliderGameSpeed;

	public ListView optionsListLanguage;

	public GameObject menuPanel;

	public GameObject menuPanelWorldButton;

	public GameObject menuPanelDeckButton;

	public GameObject menuPanelChallengeButton;

	public GameObject menuPanelMerchantButton;

	public GameObject menuLogo;

	public GameObject avatarMessagePanel;

	public GameObject avatarMessageAnim1;

	public GameObject avatarMessageAnim2;

	public Image avatarMessageAvatar;

	public Text avatarMessageText;

	/// <summary>
	/// Backing field for Instance; cleared in OnApplicationQuit and compared in Start to destroy
	/// extra copies.
	/// </summary>
	private static HeaderMenu _instance;

	/// <summary>
	/// Read once in Start to choose whether the header begins at the hidden offset or at y 0.
	/// </summary>
	public bool startHidden = true;

	public bool autoChangeState = true;

	private bool initialized;

	/// <summary>
	/// Target state of the header slide, changed by HideHeader, ShowHeader and Start;
	/// headerCountdown times the animation toward it.
	/// </summary>
	private bool isHidden = true;

	public Texture2D headerTexture;

	/// <summary>
	/// Input delay set by ShowMessageOKCancel and decremented in Update.
	/// </summary>
	private float messageCountdown;

	private CallbackFunction callbackFunction;

	private CallbackFunction callbackCancelFunction;

	/// <summary>
	/// First-in, first-out queue of notification texts; OnGUI draws only element 0 and Update
	/// removes it each time notificationCountdown runs out.
	/// </summary>
	private List<string> notificationMsg = new List<string>();

	public Texture2D notificationBG;

	public Texture2D loadingImage;

	/// <summary>
	/// Seconds left for the front notification, from 5 down to 0; 0 means the queue is idle.
	/// </summary>
	private float notificationCountdown;

	/// <summary>
	/// Pixels of header still on screen when hidden, recomputed each Update: at ratio 1 it is -275
	/// + 297 = 22.
	/// </summary>
	public static int headerHiddenHeight;

	/// <summary>
	/// Unscaled y offset of the hidden header; every use multiplies it by headerRatio.
	/// </summary>
	private float HEADER_HIDDEN_LOC = -275f;

	private int headerWidth;

	private int headerHeight;

	/// <summary>
	/// Scale factor for the 1148 by 297 header art, set fresh in each Update.
	/// </summary>
	private float headerRatio;

	/// <summary>
	/// True while an OK, OK-Cancel or status panel is up; Update skips tournament polling while it
	/// is set.
	/// </summary>
	private bool isShowingMessage;

	public bool isShowingChat;

	/// <summary>
	/// Poll interval in seconds for tournament notifications; CurrentTimeNotification accumulates
	/// frame time toward it.
	/// </summary>
	private float TimeRefreshNotifications = 5f;

	private float CurrentTimeNotification;

	/// <summary>
	/// Seconds left in the 0.5 s header slide; OnGUI turns it into progress, and
	/// CalculateCanDrawOtherGUI waits for it to reach exactly 0.
	/// </summary>
	private float headerCountdown;

	private float headerMenuCountdown;

	/// <summary>
	/// Cached each Update from CalculateCanDrawOtherGUI so other scripts can read it through
	/// CanDrawOtherGUI without recomputing.
	/// </summary>
	private bool canDrawOtherGUI = true;

	/// <summary>
	/// Help topics already shown; loaded from prefs in Init and rewritten in full by ShowHelp after
	/// each new topic.
	/// </summary>
	public List<HelpID> helpViewed = new List<HelpID>();

	private float adjustMenuY;

	private Vector2 scrollPosition;

	public LoginScreen loginScreen;

	/// <summary>
	/// Loaded in Start from an int pref where 1 means true and a missing key reads as 0.
	/// </summary>
	public bool openedMenuYet;

	public bool closedMenuYet;

	/// <summary>
	/// Seconds the loading image still shows. It is static, reset to 1 on each scene load and
	/// clamped at 0 in Update; while it is above 0, other GUI is suppressed.
	/// </summary>
	public static float loadingCountdown = 1f;

	public static Color yellowColor = new Color(0.87058824f, 0.87058824f, 0.52156866f);

	/// <summary>
	/// Goes through Instance, so calling this can create the header object.
	/// </summary>
	public static bool IsShowingMessage()
	{
		return Instance.isShowingMessage;
	}

	/// <summary>
	/// Lazily resolves the singleton: it first looks for a scene object named HeaderMenu, otherwise
	/// instantiates the GUI/HeaderMenu resource, then renames it, caches its component and runs
	/// Init. Any static member that touches Instance can therefore create the header.
	/// </summary>
	public static HeaderMenu Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject gameObject = GameObject.Find("HeaderMenu");
				if (gameObject == null)
				{
					Debug.Log("HeaderMenu: creating game object...");
					gameObject = (GameObject)Instantiate(Resources.Load("GUI/HeaderMenu"));
				}
				if (gameObject == null)
				{
					Debug.LogError("HeaderMenu object not found!");
				}
				gameObject.name = "HeaderMenu";
				_instance = gameObject.GetComponent<HeaderMenu>();
				_instance.Init();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Shows the exiting message on top of its siblings and drops the cached instance, so a later
	/// Instance access does a fresh lookup instead of returning this object.
	/// </summary>
	public void OnApplicationQuit()
	{
		infoPanelText.text = ScriptLocalization.EXITING_MSG;
		infoPanel.SetActive(value: true);
		infoPanel.transform.SetAsLastSibling();
		_instance = null;
	}

	public void Update()
	{
		// Scale is recomputed every frame so screen resizes take effect. Below 850 px wide the
		// header shrinks in proportion (a width of 680 gives 680 / 850 = 0.8), GUI scale 2 keeps
		// proportional sizing up to 1700 px, and GUI scale 4 forces 2.
		headerRatio = 1f;
		if (Screen.width < 850)
		{
			headerRatio = (float)Screen.width / 850f;
		}
		else if (GameManager.GetGUIScale() == 2 && Screen.width < 1700)
		{
			headerRatio = (float)Screen.width / 850f;
		}
		if (GameManager.GetGUIScale() == 4)
		{
			headerRatio = 2f;
		}
		// At ratio 0.8 this gives 918 by 237 pixels, and headerHiddenHeight = -220 + 237 = 17.
		headerWidth = (int)(headerRatio * 1148f);
		headerHeight = (int)(headerRatio * 297f);
		headerHiddenHeight = (int)(HEADER_HIDDEN_LOC * headerRatio + (float)headerHeight);
		// Snaps the transform to the target position; the eased slide is drawn separately in
		// OnGUI. The x offset centres the header using integer division.
		if (isHidden)
		{
			base.gameObject.transform.position = new Vector3((Screen.width - headerWidth) / 2, HEADER_HIDDEN_LOC * headerRatio, 1f);
		}
		else
		{
			base.gameObject.transform.position = new Vector3((Screen.width - headerWidth) / 2, 0f, 1f);
		}
		// Polls tournament notifications every 5 s while a tournament exists. It skips the poll
		// when the player, not observing, is on a tournament, draft or result screen for that same
		// tournament, and whenever a message panel is up.
		CurrentTimeNotification += Time.deltaTime;
		if (CurrentTimeNotification >= TimeRefreshNotifications)
		{
			CurrentTimeNotification = 0f;
			string name = SceneManager.GetActiveScene().name;
			if (GameManager.tourNow.hasTour && (name != "Tournaments" && name != "DraftMode" && name != "Defeat" && name != "Draw" && name != "Victory" || GameManager.tourNow.id != GameManager.tid || GameManager.mpIsObserving) && !Instance.isShowingMessage)
			{
				GameManager.TournamentCheckNotifications();
			}
		}
		// When the front notification's 5 s run out it is removed; the timer restarts at 5 for the
		// next queued message or stays at 0 when the queue is empty.
		if (notificationCountdown > 0f)
		{
			notificationCountdown -= Time.deltaTime;
			if (notificationCountdown <= 0f)
			{
				notificationMsg.RemoveAt(0);
				if (notificationMsg.Count == 0)
				{
					notificationCountdown = 0f;
				}
				else
				{
					notificationCountdown = 5f;
				}
			}
		}
		if (loadingCountdown > 0f)
		{
			loadingCountdown -= Time.deltaTime;
			if (loadingCountdown < 0f)
			{
				loadingCountdown = 0f;
			}
		}
		// Clamped at 0 because CalculateCanDrawOtherGUI and OnGUI compare headerCountdown with
		// exactly 0 to decide whether the slide has finished.
		if (headerCountdown > 0f)
		{
			headerCountdown -= Time.deltaTime;
			if (headerCountdown < 0f)
			{
				headerCountdown = 0f;
			}
		}
		if (headerMenuCountdown > 0f)
		{
			headerMenuCountdown -= Time.deltaTime;
			if (headerMenuCountdown < 0f)
			{
				headerMenuCountdown = 0f;
			}
		}
		// Not clamped, so it keeps going below 0 once the delay has passed.
		if (messageCountdown > 0f)
		{
			messageCountdown -= Time.deltaTime;
		}
		canDrawOtherGUI = CalculateCanDrawOtherGUI();
		// Enter while the chat panel is active sends when chat is open and the input has text;
		// otherwise it toggles. An empty Enter closes an open chat, and any Enter opens a closed
		// one.
		if ((Input.GetKeyUp(KeyCode.KeypadEnter) || Input.GetKeyUp(KeyCode.Return)) && chatPanel.activeSelf)
		{
			if (isShowingChat)
			{
				if (chatInput.text != string.Empty)
				{
					OnButtonChatSend();
				}
				else
				{
					OnButtonChatToggle();
				}
			}
			else
			{
				OnButtonChatToggle();
			}
		}
		// Tab moves focus between the email and password fields of whichever login form is open;
		// mobile platforms skip this.
		if (!Input.GetKeyUp(KeyCode.Tab) || Application.isMobilePlatform)
		{
			return;
		}
		if (loginLoginPanel.activeSelf)
		{
			if (loginLoginEmail.isFocused)
			{
				loginLoginPassword.Select();
				loginLoginPassword.ActivateInputField();
			}
			else if (loginLoginPassword.isFocused)
			{
				loginLoginEmail.Select();
				loginLoginEmail.ActivateInputField();
			}
		}
		else if (loginCreatePanel.activeSelf)
		{
			if (loginCreateEmail.isFocused)
			{
				loginCreatePassword.Select();
				loginCreatePassword.ActivateInputField();
			}
			else if (loginCreatePassword.isFocused)
			{
				loginCreateEmail.Select();
				loginCreateEmail.ActivateInputField();
			}
		}
	}

	/// <summary>
	/// Runs once per instance: it marks the object to survive scene loads and loads helpViewed from
	/// the comma list pref. A player at level 3 or above with no saved list gets topics 0 to 13
	/// marked as viewed and saved. Unparsable entries are skipped, so an empty pref yields an empty
	/// list.
	/// </summary>
	private void Init()
	{
		if (!initialized)
		{
			initialized = true;
			Object.DontDestroyOnLoad(base.gameObject);
			string viewedText = GamePrefs.GetString("helpViewed");
			if (viewedText == string.Empty && GameManager.Instance.playerLevel >= 3)
			{
				viewedText = "0,1,2,3,4,5,6,7,8,9,10,11,12,13";
				GamePrefs.SetString("helpViewed", viewedText);
			}
			string[] array = viewedText.Split(',');
			helpViewed.Clear();
			for (int i = 0; i < array.Length; i++)
			{
				if (int.TryParse(array[i], out var result))
				{
					helpViewed.Add((HelpID)result);
				}
			}
		}
	}

	/// <summary>
	/// A second HeaderMenu destroys itself so that only one instance remains. Otherwise Update runs
	/// once to compute headerWidth and headerRatio before startHidden decides the initial position.
	/// </summary>
	public void Start()
	{
		if (_instance != null && _instance != this)
		{
			Debug.Log("  Deleting duplicated HeaderMenu...");
			Object.Destroy(base.gameObject);
		}
		else
		{
			if (!initialized)
			{
				Instance.Init();
			}
			Update();
			if (startHidden)
			{
				isHidden = true;
				base.gameObject.transform.position = new Vector3((Screen.width - headerWidth) / 2, HEADER_HIDDEN_LOC * headerRatio, 1f);
			}
			else
			{
				isHidden = false;
				base.gameObject.transform.position = new Vector3((Screen.width - headerWidth) / 2, 0f, 1f);
			}
		}
		openedMenuYet = GamePrefs.GetInt("openedMenuYet", 0) == 1;
		closedMenuYet = GamePrefs.GetInt("closedMenuYet", 0) == 1;
	}

	/// <summary>
	/// Starts a 0.5 s slide to the hidden offset; it does nothing when already hidden, so repeated
	/// calls do not restart the animation.
	/// </summary>
	public void HideHeader()
	{
		if (!isHidden)
		{
			isHidden = true;
			headerCountdown = 0.5f;
			headerMenuCountdown = 0.25f;
		}
	}

	/// <summary>
	/// Same as HideHeader in the other direction, but sets headerMenuCountdown to 0.75 instead of
	/// 0.25.
	/// </summary>
	public void ShowHeader()
	{
		if (isHidden)
		{
			isHidden = false;
			headerCountdown = 0.5f;
			headerMenuCountdown = 0.75f;
		}
	}

	/// <summary>
	/// Copies isOn into GameManager.isServerProcessing and shows or hides the "contacting server"
	/// info panel, raised above its siblings so it covers other panels.
	/// </summary>
	public static void DisplayServerMessage(bool isOn)
	{
		GameManager.isServerProcessing = isOn;
		if (isOn)
		{
			Instance.infoPanel.SetActive(value: true);
			Instance.infoPanel.transform.SetAsLastSibling();
			Instance.infoPanelText.text = ScriptLocalization.Contacting_Server___;
		}
		else
		{
			Instance.infoPanel.SetActive(value: false);
		}
	}

	/// <summary>
	/// Returns true only in the gameplay scene, for a match with a nonzero id in which the player
	/// is one of the two named participants and is not observing. In the draft mode scene it never
	/// returns true; instead it leaves the tournament or lobby game, depending on the draft mode
	/// and whether a tournament id is set. All other cases return false.
	/// </summary>
	private bool IsGameInProgress()
	{
		if (SceneManager.GetActiveScene().name.ToLower() == "gameplay" && !GameManager.mpIsObserving && GameManager.mid != 0 && (GameManager.mpName1 == GameManager.Instance.playerName || GameManager.mpName2 == GameManager.Instance.playerName))
		{
			return true;
		}
		if (SceneManager.GetActiveScene().name.ToLower() == "tournaments")
		{
			return false;
		}
		if (SceneManager.GetActiveScene().name.ToLower() == "draftmode")
		{
			if (GameManager.tid > 0)
			{
				if (DraftMode.Instance.mode == "meltdown")
				{
					GameManager.TournamentLeave();
				}
				else if (DraftMode.Instance.mode == "draft")
				{
					GameManager.LobbyLeaveGame();
				}
			}
			else if (DraftMode.Instance.mode == "meltdown")
			{
				GameManager.LobbyLeaveGame();
			}
		}
		return false;
	}

	/// <summary>
	/// Returns the value cached in the last Update, so callers may see up to one frame of lag.
	/// </summary>
	public static bool CanDrawOtherGUI()
	{
		return Instance.canDrawOtherGUI;
	}

	/// <summary>
	/// Other GUI may draw only when the header is hidden or still sliding, no loading image is up,
	/// none of the listed panels is open and the gameplay menu is closed.
	/// </summary>
	private bool CalculateCanDrawOtherGUI()
	{
		if (!isHidden && headerCountdown == 0f)
		{
			return false;
		}
		if (loadingCountdown > 0f)
		{
			return false;
		}
		if (menuPanel.activeSelf || optionsPanel.activeSelf || statusPanel.activeSelf || helpPanel.activeSelf || avatarMessagePanel.activeSelf || okPanel.activeSelf || okCancelPanel.activeSelf)
		{
			return false;
		}
		if (SceneManager.GetActiveScene().name.ToLower() == "gameplay" && Gameplay.Instance != null && Gameplay.Instance.gameMenu.activeSelf)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Does nothing while GameManager hides the GUI; otherwise draws the header, notification
	/// banner and loading image in that order at GUI depth 0.
	/// </summary>
	public void OnGUI()
	{
		if (!GameManager.Instance.showGUI)
		{
			return;
		}
		GUI.depth = 0;
		int guiScale = GameManager.GetGUIScale();
		GameManager.GetGUISkin();
		int headerX = (Screen.width - headerWidth) / 2;
		// Header y for this frame. Progress runs from 0 at headerCountdown 0.5 to 1 at 0 and is
		// eased between the hidden offset and 0 in the direction set by isHidden. At ratio 1 with
		// 0.375 s left, progress is 0.25 and a showing header sits at y -257.8125.
		float start = ((!isHidden) ? LerpEased(HEADER_HIDDEN_LOC * headerRatio, 0f, (0.5f - headerCountdown) / 0.5f) : LerpEased(0f, HEADER_HIDDEN_LOC * headerRatio, (0.5f - headerCountdown) / 0.5f));
		Rect position = new Rect(headerX, start, headerWidth, headerHeight);
		position.x = 556f * headerRatio + (float)headerX;
		position.y = 203f * headerRatio;
		position.width = 40f * headerRatio;
		position.height = 50f * headerRatio;
		if (isHidden)
		{
			position.y -= (0f - HEADER_HIDDEN_LOC) * headerRatio;
		}
		// The header texture is drawn only in scenes after build index 3, and only while the
		// header is shown or still sliding.
		if (SceneManager.GetActiveScene().buildIndex > 3 && (!isHidden || headerCountdown != 0f))
		{
			position = new Rect(headerX, start, headerWidth, headerHeight);
			GUI.DrawTexture(position, headerTexture);
		}
		// Notification banner, 480 by 48 units times the GUI scale, centred horizontally, with an
		// extra 50 px drop on screens exactly 1024 wide.
		if (notificationMsg.Count > 0)
		{
			position.width = 480 * guiScale;
			position.height = 48 * guiScale;
			position.x = (float)(Screen.width - position.width) / 2f;
			position.y = 50 * guiScale;
			if (Screen.width == 1024)
			{
				position.y += 50f;
			}
			// Fades in over the first 0.5 s and out over the last 0.5 s of the 5 s slot. At 4.75 s
			// left alpha is (5 - 4.75) / 0.5 = 0.5, and at 0.25 s left it is also 0.5 on the way
			// out.
			float alpha = 1f;
			if (notificationCountdown > 4.5f)
			{
				alpha = Mathf.Lerp(0f, 1f, (5f - notificationCountdown) / 0.5f);
			}
			else if (notificationCountdown < 0.5f)
			{
				alpha = Mathf.Lerp(1f, 0f, (0.5f - notificationCountdown) / 0.5f);
			}
			if (alpha != 1f)
			{
				GUI.color = new Color(1f, 1f, 1f, alpha);
			}
			GUI.DrawTexture(position, notificationBG);
			// The shared skin alignment is saved and restored so centring this label does not leak
			// into other OnGUI code.
			TextAnchor alignment = GUI.skin.label.alignment;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(position, notificationMsg[0]);
			GUI.skin.label.alignment = alignment;
			if (alpha != 1f)
			{
				GUI.color = new Color(1f, 1f, 1f, 1f);
			}
		}
		// The loading image is scaled by half the GUI scale, centred horizontally and centred
		// within the lower half of the screen. A 100 px tall image on an 800 px screen at scale 1
		// lands at y = 400 + 150 = 550.
		if (!(loadingCountdown > 0f))
		{
			return;
		}
		if (SceneManager.GetActiveScene().buildIndex > 3)
		{
			float scale = (float)guiScale / 2f;
			position.width = (float)loadingImage.width * scale;
			position.height = (float)loadingImage.height * scale;
			position.x = (float)(Screen.width - position.width) / 2f;
			position.y = (float)(Screen.height / 2) + ((float)(Screen.height / 2) - position.height) / 2f;
			GUI.DrawTexture(position, loadingImage);
		}
	}

	/// <summary>
	/// Requests status, hides the header and opens the status panel with the first deck entry's
	/// hero image and the player level; OnButtonStatusOK clears isShowingMessage again.
	/// </summary>
	public void ShowStatus()
	{
		GameManager.GetStatus();
		isShowingMessage = true;
		HideHeader();
		statusAvatarImage.sprite = GameManager.GetHeroImage(GameManager.GetPlayerDeck()[0]);
		statusLevelText.text = string.Empty + GameManager.Instance.playerLevel;
		statusPanel.SetActive(value: true);
	}

	/// <summary>
	/// Queues a message. The timer starts only when idle, so messages added while one is showing
	/// wait their turn and each later gets its own 5 s.
	/// </summary>
	public static void ShowNotification(string msg)
	{
		if (Instance.notificationCountdown <= 0f)
		{
			Instance.notificationCountdown = 5f;
		}
		Instance.notificationMsg.Add(msg);
	}

	/// <summary>
	/// Drops all queued notifications and stops the timer, so OnGUI stops drawing the banner on the
	/// next frame.
	/// </summary>
	public static void ClearNotifications()
	{
		Instance.notificationCountdown = 0f;
		Instance.notificationMsg.Clear();
	}

	/// <summary>
	/// Uses the default GUI/help1 avatar sprite.
	/// </summary>
	public static void ShowMessageAvatar(string text, CallbackFunction callback)
	{
		ShowMessageAvatar(text, "GUI/help1", callback);
	}

	/// <summary>
	/// Empty text is ignored and leaves any earlier callback in place. The callback is not run
	/// here: OnButtonAvatarMessage runs it when the player dismisses the panel, and a callback
	/// still pending from another dialog is overwritten.
	/// </summary>
	public static void ShowMessageAvatar(string text, string avatar, CallbackFunction callback)
	{
		if (!(text == string.Empty))
		{
			Instance.callbackFunction = callback;
			Instance.avatarMessageAvatar.sprite = Resources.Load<Sprite>(avatar);
			Instance.avatarMessageText.text = text;
			Instance.avatarMessageAnim1.SetActive(value: true);
			Instance.avatarMessageAnim2.SetActive(value: true);
			Instance.avatarMessagePanel.SetActive(value: true);
			Instance.avatarMessagePanel.transform.SetAsLastSibling();
		}
	}

	/// <summary>
	/// Ignores empty text. It shares the single callbackFunction slot with the other dialogs, so
	/// opening one while another waits replaces that callback; OnButtonOkPanelOk runs and clears
	/// it.
	/// </summary>
	public static void ShowMessageOK(string text, CallbackFunction callback = null)
	{
		if (!(text == string.Empty))
		{
			Debug.Log("ShowMessageOK " + text);
			Instance.callbackFunction = callback;
			Instance.isShowingMessage = true;
			Instance.okPanelText.text = text;
			Instance.okPanel.SetActive(value: true);
			Instance.okPanel.transform.SetAsLastSibling();
		}
	}

	/// <summary>
	/// Stores inputDelay in messageCountdown, which Update counts down; both callback slots are
	/// replaced even when callbackCancel is null.
	/// </summary>
	public static void ShowMessageOKCancel(string text, CallbackFunction callback, CallbackFunction callbackCancel, float inputDelay)
	{
		if (!(text == string.Empty))
		{
			Debug.Log("ShowMessageOKCancel " + text);
			Instance.callbackFunction = callback;
			Instance.callbackCancelFunction = callbackCancel;
			Instance.isShowingMessage = true;
			Instance.messageCountdown = inputDelay;
			Instance.okCancelPanelText.text = text;
			Instance.okCancelPanel.SetActive(value: true);
			Instance.okCancelPanel.transform.SetAsLastSibling();
		}
	}

	/// <summary>
	/// Same dialog with no input delay.
	/// </summary>
	public static void ShowMessageOKCancel(string text, CallbackFunction callback, CallbackFunction callbackCancel = null)
	{
		ShowMessageOKCancel(text, callback, callbackCancel, 0f);
	}

	/// <summary>
	/// Each topic is shown at most once. A topic already in helpViewed runs the callback at once;
	/// otherwise the matching localized text appears in the avatar panel and the callback waits for
	/// dismissal. The topic is then appended and the whole list saved, so viewing allies and then
	/// target stores 5,12.
	/// </summary>
	public static void ShowHelp(HelpID helpID, CallbackFunction callback = null)
	{
		if (Instance.helpViewed.Contains(helpID))
		{
			if (callback != null)
			{
				callback();
			}
			return;
		}
		if (helpID == HelpID.sacrifice)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_SACRIFICE, callback);
		}
		else if (helpID == HelpID.sacrificeMore)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_SACRIFICE_MORE, callback);
		}
		else if (helpID == HelpID.sacrificeSkip)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_SACRIFICE_SKIP, callback);
		}
		else if (helpID == HelpID.action0)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_ACTION0, callback);
		}
		else if (helpID == HelpID.action1)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_ACTION1, callback);
		}
		else if (helpID == HelpID.allies)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_ALLIES, callback);
		}
		else if (helpID == HelpID.cardView)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_CARDVIEW, callback);
		}
		else if (helpID == HelpID.enemyCard)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_ENEMYCARD, callback);
		}
		else if (helpID == HelpID.heroView)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_HEROVIEW, callback);
		}
		else if (helpID == HelpID.heroAbility)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_HEROABILITY, callback);
		}
		else if (helpID == HelpID.allyAttack)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_ALLYATTACK, callback);
		}
		else if (helpID == HelpID.allyAbility)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_ALLYABILITY, callback);
		}
		else if (helpID == HelpID.target)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_TARGET, callback);
		}
		else if (helpID == HelpID.world)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_WORLD, callback);
		}
		else if (helpID == HelpID.newLevelTwo)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_NEWLEVELTWO, callback);
		}
		else if (helpID == HelpID.newLevel)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_NEWLEVEL, callback);
		}
		else if (helpID == HelpID.deckBuilder)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_DECKBUILDER, callback);
		}
		else if (helpID == HelpID.merchant)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_MERCHANT, callback);
		}
		else if (helpID == HelpID.dragAndDrop)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_DRAGANDDROP, callback);
		}
		else if (helpID == HelpID.challenge)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_CHALLENGE, callback);
		}
		else if (helpID == HelpID.meltdown)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_MELTDOWN, callback);
		}
		else if (helpID == HelpID.dailyRewards)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_DAILYREWARDS, callback);
		}
		else if (helpID == HelpID.videoRewards)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_VIDEOREWARDS, callback);
		}
		else if (helpID == HelpID.chat)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_CHAT, callback);
		}
		else if (helpID == HelpID.reset)
		{
			ShowMessageAvatar(ScriptLocalization.AUTOHELP_RESET, callback);
		}
		else
		{
			Debug.Log("WARNING: unknown helpID " + helpID);
			callback();
		}
		// Reached only for topics not yet in the list, so this never adds a duplicate.
		Instance.helpViewed.Add(helpID);
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < Instance.helpViewed.Count; i++)
		{
			stringBuilder.Append((int)Instance.helpViewed[i]);
			if (i != Instance.helpViewed.Count - 1)
			{
				stringBuilder.Append(",");
			}
		}
		string value = stringBuilder.ToString();
		GamePrefs.SetString("helpViewed", value);
	}

	/// <summary>
	/// Cubic ease-in-out for value from 0 to 1: value is doubled, the first half accelerates, the
	/// second half decelerates, and both meet at the midpoint at 0.5. From -275 to 0, a value of
	/// 0.25 gives 137.5 × 0.125 - 275 = -257.8125, and 0.5 gives -137.5.
	/// </summary>
	private float LerpEased(float start, float end, float value)
	{
		value /= 0.5f;
		end -= start;
		if (value < 1f)
		{
			return end / 2f * value * value * value + start;
		}
		value -= 2f;
		return end / 2f * (value * value * value + 2f) + start;
	}

	/// <summary>
	/// Closes the main menu at once, without its exit animation, before loading the deck scene; the
	/// merchant, challenge and world buttons follow the same pattern.
	/// </summary>
	public void OnButtonDeck()
	{
		if (menuPanel.activeSelf)
		{
			menuPanel.SetActive(value: false);
			fadePanel.SetActive(value: false);
			menuLogo.SetActive(value: false);
		}
		GameManager.LoadDeck();
	}

	public void OnButtonMerchant()
	{
		if (menuPanel.activeSelf)
		{
			menuPanel.SetActive(value: false);
			fadePanel.SetActive(value: false);
			menuLogo.SetActive(value: false);
		}
		GameManager.LoadScene("Merchant");
	}

	public void OnButtonChallenge()
	{
		if (menuPanel.activeSelf)
		{
			menuPanel.SetActive(value: false);
			fadePanel.SetActive(value: false);
			menuLogo.SetActive(value: false);
		}
		GameManager.LoadScene("Lobby");
	}

	public void OnButtonWorld()
	{
		if (menuPanel.activeSelf)
		{
			menuPanel.SetActive(value: false);
			fadePanel.SetActive(value: false);
			menuLogo.SetActive(value: false);
		}
		// BuildConfig.enableCampaigns picks the campaign scene over the world map.
		if (BuildConfig.enableCampaigns)
		{
			GameManager.LoadScene("Campaign");
		}
		else
		{
			GameManager.LoadScene("WorldMap");
		}
	}

	/// <summary>
	/// A click on the dimming backdrop closes the menu, but only while neither the menu nor the
	/// merchant button is animating, so clicks during the opening slide are ignored.
	/// </summary>
	public void OnButtonFade()
	{
		if (menuPanel.activeSelf && !menuPanel.GetComponent<GEAnim>().IsAnimating() && !menuPanelMerchantButton.GetComponent<GEAnim>().IsAnimating())
		{
			OnButtonMenuResume();
			fadePanel.SetActive(value: false);
		}
	}

	public void OnButtonMail()
	{
		GameManager.LoadScene("MessageSystem");
	}

	/// <summary>
	/// Listener for the login combobox. The index maps into LocalizationManager.GetAllLanguages, an
	/// out-of-range index keeps the current language, and the language is set only when it actually
	/// changes.
	/// </summary>
	private void OnLoginSelectLanguage(int index, string text)
	{
		Debug.Log("LoginSelectLanguage " + index + ": " + text);
		string currentLanguage = LocalizationManager.CurrentLanguage;
		string selectedLanguage = currentLanguage;
		List<string> allLanguages = LocalizationManager.GetAllLanguages();
		if (index >= 0 && index < allLanguages.Count)
		{
			selectedLanguage = allLanguages[index];
		}
		if (selectedLanguage != currentLanguage)
		{
			Debug.Log("Setting language to " + selectedLanguage);
			LocalizationManager.CurrentLanguage = selectedLanguage;
		}
	}

	public void OnButtonLoginPlay()
	{
		loginScreen.OnButtonPlay();
	}

	/// <summary>
	/// Toggles the login menu; closing plays the GEAnim exit animation instead of deactivating at
	/// once.
	/// </summary>
	public void OnButtonLoginMenu()
	{
		if (loginMenu.activeSelf)
		{
			loginMenu.GetComponent<GEAnim>().MoveOut();
		}
		else
		{
			loginMenu.SetActive(value: true);
		}
	}

	/// <summary>
	/// Opens the login form above its siblings, with the saved email filled in and an empty
	/// password.
	/// </summary>
	public void OnButtonLoginLogin()
	{
		loginMenu.SetActive(value: false);
		loginLoginPanel.SetActive(value: true);
		loginLoginPanel.transform.SetAsLastSibling();
		loginLoginMessage.text = ScriptLocalization.LOGIN_MSG;
		loginLoginEmail.text = GamePrefs.GetString("email");
		loginLoginPassword.text = string.Empty;
	}

	/// <summary>
	/// Opens the account creation form with both fields blank.
	/// </summary>
	public void OnButtonLoginCreate()
	{
		loginMenu.SetActive(value: false);
		loginCreatePanel.SetActive(value: true);
		loginCreatePanel.transform.SetAsLastSibling();
		loginCreateMessage.text = ScriptLocalization.CREATE_MSG;
		loginCreateEmail.text = string.Empty;
		loginCreatePassword.text = string.Empty;
	}

	public void OnButtonLoginClearCache()
	{
		loginScreen.OnButtonClearCache();
		loginMenu.SetActive(value: false);
	}

	/// <summary>
	/// Unity calls this after each scene load, and the chat option handler calls it directly to
	/// refresh the panels. It restarts the 1 s loading countdown and chooses panels by the
	/// lowercase scene name.
	/// </summary>
	public void OnLevelWasLoaded(int buildIndex)
	{
		loadingCountdown = 1f;
		string text = SceneManager.GetActiveScene().name.ToLower();
		if (text == "login")
		{
			bottomPanel.SetActive(value: true);
			loginPanel.SetActive(value: true);
			worldPanel.SetActive(value: false);
			// Syncs the combobox to the current language before adding the selection listener.
			int index = LocalizationManager.GetAllLanguages().IndexOf(LocalizationManager.CurrentLanguage);
			loginComboLanguage.ListView.SelectedIndex = index;
			loginComboLanguage.ListView.OnSelectString.AddListener(OnLoginSelectLanguage);
			bool musicOn = GamePrefs.GetInt("music", 1) == 1;
			if (musicOn)
			{
				loginMusicOn.SetActive(value: true);
				loginMusicOff.SetActive(value: false);
			}
			else
			{
				loginMusicOn.SetActive(value: false);
				loginMusicOff.SetActive(value: true);
			}
			// Version label: the build version plus any sub-version, prefixed with a test server
			// marker when BuildConfig.url differs from the fixed address compared here.
			string versionText = string.Empty;
			if (BuildConfig.url != "http://game.cardgame.example")
			{
				versionText += "Test Server ";
			}
			versionText = versionText + "v" + BuildConfig.version;
			if (BuildConfig.subVersion != string.Empty)
			{
				versionText += BuildConfig.subVersion;
			}
			loginVersion.text = versionText;
			loginEmail.text = GamePrefs.GetString("email");
		}
		else if (text == "campaign" || text == "worldmap")
		{
			bottomPanel.SetActive(value: true);
			loginPanel.SetActive(value: false);
			worldPanel.SetActive(value: true);
			avatarImage.sprite = GameManager.GetHeroImage(GameManager.GetPlayerDeck()[0]);
			levelText.text = string.Empty + GameManager.Instance.playerLevel;
			// The experience bar fill is current experience over the amount needed for the next
			// level, so 50 of 200 fills 0.25.
			expBar.fillAmount = (float)GameManager.Instance.playerExp / (float)GameManager.ExpForNextLevel(GameManager.Instance.playerLevel);
			expText.text = string.Concat(string.Empty, GameManager.Instance.playerExp, "/", GameManager.ExpForNextLevel(GameManager.Instance.playerLevel));
			scText.text = string.Empty + GameManager.Instance.playerShadowCrystals;
			goldText.text = string.Empty + GameManager.Instance.playerMoney;
			pointsText.text = string.Empty + GameManager.Instance.playerRating;
			if (GameManager.unreadMessages > 0)
			{
				newMail.SetActive(value: true);
				int unread = GameManager.unreadMessages;
				// Unread counts above 99 are shown as 99.
				if (unread > 99)
				{
					unread = 99;
				}
				newMailText.text = string.Empty + unread;
			}
			else
			{
				newMail.SetActive(value: false);
			}
		}
		else
		{
			// In other scenes the bottom and login panels are hidden; worldPanel keeps whatever
			// state it had.
			bottomPanel.SetActive(value: false);
			loginPanel.SetActive(value: false);
		}
		// Chat shows only when it is enabled and the scene is campaign, world map, gameplay or
		// lobby.
		if (GameManager.Instance.chatEnabled == 1 && (text == "campaign" || text == "worldmap" || text == "gameplay" || text == "lobby"))
		{
			chatPanel.SetActive(value: true);
		}
		else
		{
			chatPanel.SetActive(value: false);
		}
		// The right-hand menu button appears only in the deck builder, lobby, merchant, message
		// and tournament scenes.
		if (text == "deckbuilder" || text == "lobby" || text == "merchant" || text == "messagesystem" || text == "tournaments")
		{
			menuButtonRight.SetActive(value: true);
		}
		else
		{
			menuButtonRight.SetActive(value: false);
		}
	}

	/// <summary>
	/// Runs and clears the pending callback before hiding the panel; isShowingMessage is cleared in
	/// either case.
	/// </summary>
	public void OnButtonOkPanelOk()
	{
		GameManager.PressedGUIButton();
		if (callbackFunction != null)
		{
			callbackFunction();
			callbackFunction = null;
		}
		isShowingMessage = false;
		okPanel.SetActive(value: false);
	}

	/// <summary>
	/// Runs the OK callback and clears both slots, so this dialog's cancel callback cannot fire
	/// later.
	/// </summary>
	public void OnButtonOkCancelPanelOk()
	{
		GameManager.PressedGUIButton();
		if (callbackFunction != null)
		{
			callbackFunction();
			callbackFunction = null;
			callbackCancelFunction = null;
		}
		isShowingMessage = false;
		okCancelPanel.SetActive(value: false);
	}

	/// <summary>
	/// Mirror of the OK handler: runs the cancel callback and clears both slots.
	/// </summary>
	public void OnButtonOkCancelPanelCancel()
	{
		GameManager.PressedGUIButton();
		if (callbackCancelFunction != null)
		{
			callbackCancelFunction();
			callbackCancelFunction = null;
			callbackFunction = null;
		}
		isShowingMessage = false;
		okCancelPanel.SetActive(value: false);
	}

	/// <summary>
	/// The backdrop is raised first and the panel second, so the panel renders above the backdrop.
	/// </summary>
	public void OnButtonHelp()
	{
		fadePanel.SetActive(value: true);
		fadePanel.transform.SetAsLastSibling();
		helpPanel.SetActive(value: true);
		helpPanel.transform.SetAsLastSibling();
	}

	public void OnButtonHelpPanelClose()
	{
		helpPanel.SetActive(value: false);
		fadePanel.SetActive(value: false);
	}

	/// <summary>
	/// Each help tab handler turns on its own highlight and text and turns off the other three
	/// pairs.
	/// </summary>
	public void OnButtonHelpPanelWelcome()
	{
		helpWelcomeActive.SetActive(value: true);
		helpTextWelcome.SetActive(value: true);
		helpCardInfoActive.SetActive(value: false);
		helpTextCardInfo.SetActive(value: false);
		helpGameRulesActive.SetActive(value: false);
		helpTextGameRules.SetActive(value: false);
		helpFAQActive.SetActive(value: false);
		helpTextFAQ.SetActive(value: false);
	}

	public void OnButtonHelpPanelCardInfo()
	{
		helpWelcomeActive.SetActive(value: false);
		helpTextWelcome.SetActive(value: false);
		helpCardInfoActive.SetActive(value: true);
		helpTextCardInfo.SetActive(value: true);
		helpGameRulesActive.SetActive(value: false);
		helpTextGameRules.SetActive(value: false);
		helpFAQActive.SetActive(value: false);
		helpTextFAQ.SetActive(value: false);
	}

	public void OnButtonHelpPanelGameRules()
	{
		helpWelcomeActive.SetActive(value: false);
		helpTextWelcome.SetActive(value: false);
		helpCardInfoActive.SetActive(value: false);
		helpTextCardInfo.SetActive(value: false);
		helpGameRulesActive.SetActive(value: true);
		helpTextGameRules.SetActive(value: true);
		helpFAQActive.SetActive(value: false);
		helpTextFAQ.SetActive(value: false);
	}

	public void OnButtonHelpPanelFAQ()
	{
		helpWelcomeActive.SetActive(value: false);
		helpTextWelcome.SetActive(value: false);
		helpCardInfoActive.SetActive(value: false);
		helpTextCardInfo.SetActive(value: false);
		helpGameRulesActive.SetActive(value: false);
		helpTextGameRules.SetActive(value: false);
		helpFAQActive.SetActive(value: true);
		helpTextFAQ.SetActive(value: true);
	}

	/// <summary>
	/// The web player opens the page through a JavaScript window.open call in the hosting page;
	/// other platforms use Application.OpenURL.
	/// </summary>
	public void OnButtonHelpPanelWebsite()
	{
		if (Application.isWebPlayer)
		{
			Application.ExternalEval("window.open('http://www.cardgame.example','QuasaRel')");
		}
		else
		{
			Application.OpenURL("http://www.cardgame.example");
		}
	}

	/// <summary>
	/// Same web-player split as OnButtonHelpPanelWebsite.
	/// </summary>
	public void OnButtonHelpPanelWiki()
	{
		if (Application.isWebPlayer)
		{
			Application.ExternalEval("window.open('http://www.cardgame.example/wiki','QuasaRel Wiki')");
		}
		else
		{
			Application.OpenURL("http://www.cardgame.example/wiki");
		}
	}

	public void OnButtonHelpPaneFacebook()
	{
		if (Application.isWebPlayer)
		{
			Application.ExternalEval("window.open('https://www.facebook.com/CardGameCommunity','Facebook')");
		}
		else
		{
			Application.OpenURL("https://www.facebook.com/CardGameCommunity");
		}
	}

	public void OnButtonHelpPanelRulebook()
	{
		if (Application.isWebPlayer)
		{
			Application.ExternalEval("window.open('http://cdn.cardgame.example/cardgame_rulebook.pdf','QuasaRel Rulebook')");
		}
		else
		{
			Application.OpenURL("http://cdn.cardgame.example/cardgame_rulebook.pdf");
		}
	}

	public void OnButtonCodeOfConduct()
	{
		if (Application.isWebPlayer)
		{
			Application.ExternalEval("window.open('http://www.cardgame.example/content.php?193-Code-of-Conduct','QuasaRel Code of Conduct')");
		}
		else
		{
			Application.OpenURL("http://www.cardgame.example/content.php?193-Code-of-Conduct");
		}
	}

	/// <summary>
	/// Loads the toggles and speed slider from prefs and GameManager before showing the panel.
	/// Music, sound, turn notification and chat read as on when unset, and the chat filter reads as
	/// off.
	/// </summary>
	public void OnButtonOptions()
	{
		fadePanel.SetActive(value: true);
		fadePanel.transform.SetAsLastSibling();
		optionsToggleMusic.isOn = GamePrefs.GetInt("music", 1) == 1;
		optionsToggleSound.isOn = GamePrefs.GetInt("sound", 1) == 1;
		optionsToggleTurnNotification.isOn = GamePrefs.GetInt("TurnStartNotification", 1) == 1;
		optionsToggleEnableChat.isOn = GamePrefs.GetInt("chat", 1) == 1;
		optionsToggleFilter.isOn = GamePrefs.GetInt("chatFilter", 0) == 1;
		optionsSliderGameSpeed.value = GameManager.Instance.gameSpeed;
		optionsAPIKeyText.text = "Web API Key: " + GameManager.Instance.playerAPIKey;
		optionsPanel.SetActive(value: true);
		optionsPanel.transform.SetAsLastSibling();
		optionsListLanguage.SelectedIndex = LocalizationManager.GetAllLanguages().IndexOf(LocalizationManager.CurrentLanguage);
	}

	public void OnButtonOptionsClose()
	{
		optionsPanel.SetActive(value: false);
		fadePanel.SetActive(value: false);
	}

	/// <summary>
	/// Hides all four option tab highlights and texts so each tab handler can then enable just its
	/// own pair.
	/// </summary>
	private void OptionsPanelDisable()
	{
		optionsSoundActive.SetActive(value: false);
		optionsChatActive.SetActive(value: false);
		optionsGameplayActive.SetActive(value: false);
		optionsTextSound.SetActive(value: false);
		optionsTextChat.SetActive(value: false);
		optionsTextGameplay.SetActive(value: false);
		optionsLanguageActive.SetActive(value: false);
		optionsTextLanguage.SetActive(value: false);
	}

	public void OnButtonOptionsPanelSound()
	{
		OptionsPanelDisable();
		optionsSoundActive.SetActive(value: true);
		optionsTextSound.SetActive(value: true);
	}

	public void OnButtonOptionsPanelChat()
	{
		OptionsPanelDisable();
		optionsChatActive.SetActive(value: true);
		optionsTextChat.SetActive(value: true);
	}

	public void OnButtonOptionsPanelGameplay()
	{
		OptionsPanelDisable();
		optionsGameplayActive.SetActive(value: true);
		optionsTextGameplay.SetActive(value: true);
	}

	public void OnButtonOptionsPanelLanguage()
	{
		OptionsPanelDisable();
		optionsLanguageActive.SetActive(value: true);
		optionsTextLanguage.SetActive(value: true);
	}

	/// <summary>
	/// Saves the music choice as 1 or 0 and applies it through AudioManager.SetSound.
	/// </summary>
	public void OnToggleOptionsMusicChange()
	{
		bool isOn = optionsToggleMusic.isOn;
		if (isOn)
		{
			GamePrefs.SetInt("music", 1);
		}
		else
		{
			GamePrefs.SetInt("music", 0);
		}
		AudioManager.SetSound(isOn);
	}

	/// <summary>
	/// Flips the saved music pref, swaps the on/off icons to match and applies the new state to
	/// audio.
	/// </summary>
	public void OnButtonLoginMusic()
	{
		bool musicWasOn = GamePrefs.GetInt("music", 1) == 1;
		bool musicOn = !musicWasOn;
		if (musicOn)
		{
			GamePrefs.SetInt("music", 1);
			loginMusicOn.SetActive(value: true);
			loginMusicOff.SetActive(value: false);
		}
		else
		{
			GamePrefs.SetInt("music", 0);
			loginMusicOn.SetActive(value: false);
			loginMusicOff.SetActive(value: true);
		}
		AudioManager.SetSound(musicOn);
	}

	public void OnToggleOptionsSoundChange()
	{
		bool isOn = optionsToggleSound.isOn;
		if (isOn)
		{
			GamePrefs.SetInt("sound", 1);
		}
		else
		{
			GamePrefs.SetInt("sound", 0);
		}
	}

	public void OnToggleOptionsTurnNotificationChange()
	{
		bool isOn = optionsToggleTurnNotification.isOn;
		if (isOn)
		{
			GamePrefs.SetInt("TurnStartNotification", 1);
		}
		else
		{
			GamePrefs.SetInt("TurnStartNotification", 0);
		}
	}

	/// <summary>
	/// Saves the chat pref, updates GameManager.chatEnabled, and connects through
	/// ChatManager.OnLogin or disconnects.
	/// </summary>
	public void OnToggleOptionsEnableChatChange()
	{
		bool isOn = optionsToggleEnableChat.isOn;
		if (isOn)
		{
			GamePrefs.SetInt("chat", 1);
			GameManager.Instance.chatEnabled = 1;
			ChatManager.Instance.OnLogin();
		}
		else
		{
			GamePrefs.SetInt("chat", 0);
			GameManager.Instance.chatEnabled = 0;
			ChatManager.Instance.Disconnect();
		}
		// Re-runs the scene panel logic so the chat panel appears or disappears in the current
		// scene. That call sets loadingCountdown to 1, so it is zeroed right after; otherwise the
		// loading image would flash and other GUI would be blocked.
		OnLevelWasLoaded(SceneManager.GetActiveScene().buildIndex);
		loadingCountdown = 0f;
	}

	/// <summary>
	/// Saves the filter choice, then resets the chat display to the welcome text and zeroes
	/// ChatManager's total message count.
	/// </summary>
	public void OnToggleOptionsEnableFilterChange()
	{
		bool isOn = optionsToggleFilter.isOn;
		if (isOn)
		{
			GamePrefs.SetInt("chatFilter", 1);
			GameManager.Instance.chatFilterEnabled = 1;
		}
		else
		{
			GamePrefs.SetInt("chatFilter", 0);
			GameManager.Instance.chatFilterEnabled = 0;
		}
		SetChatText(ChatManager.WelcomeText);
		ChatManager.Instance.totalMessageCount = 0;
	}

	/// <summary>
	/// Saves the speed and maps slider steps to GameManager.oneSecond: 1 gives 1.25, 2 gives 1, 3
	/// gives 0.75 and any other value gives 0.5.
	/// </summary>
	public void OnSliderOptionsGameSpeedChange()
	{
		float value = optionsSliderGameSpeed.value;
		GamePrefs.SetFloat("speed", value);
		GameManager.Instance.gameSpeed = value;
		if (value == 1f)
		{
			GameManager.oneSecond = 1.25f;
		}
		else if (value == 2f)
		{
			GameManager.oneSecond = 1f;
		}
		else if (value == 3f)
		{
			GameManager.oneSecond = 0.75f;
		}
		else
		{
			GameManager.oneSecond = 0.5f;
		}
	}

	/// <summary>
	/// Clears the saved list and then shows the reset topic, which ShowHelp adds back, so
	/// afterwards only the reset topic counts as viewed.
	/// </summary>
	public void OnButtonOptionsResetHelp()
	{
		GamePrefs.SetString("helpViewed", string.Empty);
		helpViewed.Clear();
		ShowHelp(HelpID.reset, null);
	}

	/// <summary>
	/// Ignored while GameManager.buttonPressCountdown is running. Hiding tweens the panel to x -626
	/// over 0.5 s and leaves disabling the container to TurnOffChat. Showing enables the container
	/// first so it is visible during the tween, resets the unread counter, marks messages viewed,
	/// focuses the input on non-mobile platforms and shows the chat help once.
	/// </summary>
	public void OnButtonChatToggle()
	{
		if (!(GameManager.buttonPressCountdown > 0f))
		{
			RectTransform component = chatPanel.GetComponent<RectTransform>();
			if (isShowingChat)
			{
				LeanTween.move(component, new Vector3(-626f, component.localPosition.y, component.localPosition.z), 0.5f).setEase(LeanTweenType.easeOutQuad);
				isShowingChat = false;
				chatClickPanel.SetActive(value: false);
				CoroutineManager.Start(TurnOffChat());
			}
			else
			{
				chatContainer.SetActive(value: true);
				LeanTween.move(component, new Vector3(-7f, component.localPosition.y, component.localPosition.z), 0.5f).setEase(LeanTweenType.easeOutQuad);
				isShowingChat = true;
				chatNew.text = "0";
				ChatManager.Instance.ViewedMessages();
				if (!Application.isMobilePlatform)
				{
					chatInput.Select();
					chatInput.ActivateInputField();
				}
				chatClickPanel.SetActive(value: true);
				ShowHelp(HelpID.chat, null);
			}
		}
	}

	/// <summary>
	/// Disables the container only if chat is still hidden when the coroutine resumes, so reopening
	/// in the meantime keeps it active.
	/// </summary>
	private IEnumerator TurnOffChat()
	{
		yield return 1f;
		if (!isShowingChat)
		{
			chatContainer.SetActive(value: false);
		}
	}

	/// <summary>
	/// Empty input is ignored. The message is sent through ChatManager and logged as Global, then
	/// the field is cleared and refocused on non-mobile platforms so the player can keep typing.
	/// </summary>
	public void OnButtonChatSend()
	{
		string text = chatInput.text;
		if (text == string.Empty)
		{
			return;
		}
		Debug.Log("OnButtonChatSend");
		ChatManager.SendChatMessage(text);
		GameManager.LogChatMessage("Global", text);
		chatInput.text = string.Empty;
		if (!Application.isMobilePlatform)
		{
			chatInput.Select();
			chatInput.ActivateInputField();
		}
	}

	/// <summary>
	/// Debounced by buttonPressCountdown and ignored while the menu or merchant button is
	/// animating. Otherwise it toggles: an open menu closes through OnButtonMenuResume, and a
	/// closed one activates the backdrop, panel, four buttons and logo, raising the backdrop, panel
	/// and logo in that order.
	/// </summary>
	public void OnButtonMenu()
	{
		if (GameManager.buttonPressCountdown > 0f)
		{
			return;
		}
		if (menuPanel.GetComponent<GEAnim>().IsAnimating() || menuPanelMerchantButton.GetComponent<GEAnim>().IsAnimating())
		{
			return;
		}
		GameManager.PressedGUIButton();
		if (menuPanel.activeSelf)
		{
			OnButtonMenuResume();
			return;
		}
		fadePanel.SetActive(value: true);
		fadePanel.transform.SetAsLastSibling();
		menuPanel.SetActive(value: true);
		menuPanel.transform.SetAsLastSibling();
		menuPanelChallengeButton.SetActive(value: true);
		menuPanelDeckButton.SetActive(value: true);
		menuPanelMerchantButton.SetActive(value: true);
		menuPanelWorldButton.SetActive(value: true);
		menuLogo.SetActive(value: true);
		menuLogo.transform.SetAsLastSibling();
	}

	/// <summary>
	/// Plays the exit animation on the backdrop, panel, four buttons and logo instead of
	/// deactivating them at once.
	/// </summary>
	public void OnButtonMenuResume()
	{
		fadePanel.GetComponent<GEAnim>().MoveOut();
		menuPanel.GetComponent<GEAnim>().MoveOut();
		menuPanelChallengeButton.GetComponent<GEAnim>().MoveOut();
		menuPanelDeckButton.GetComponent<GEAnim>().MoveOut();
		menuPanelMerchantButton.GetComponent<GEAnim>().MoveOut();
		menuPanelWorldButton.GetComponent<GEAnim>().MoveOut();
		menuLogo.GetComponent<GEAnim>().MoveOut();
	}

	/// <summary>
	/// The menu parts are hidden instantly before the status panel opens.
	/// </summary>
	public void OnButtonMenuStatus()
	{
		fadePanel.SetActive(value: false);
		menuPanel.SetActive(value: false);
		menuLogo.SetActive(value: false);
		ShowStatus();
	}

	public void OnButtonMenuOptions()
	{
		menuPanel.SetActive(value: false);
		menuLogo.SetActive(value: false);
		OnButtonOptions();
	}

	public void OnButtonMenuHelp()
	{
		menuPanel.SetActive(value: false);
		menuLogo.SetActive(value: false);
		OnButtonHelp();
	}

	/// <summary>
	/// Asks for confirmation; only OK leads to OnLogOffConfirm, and cancel has no callback.
	/// </summary>
	public void OnButtonMenuLogOff()
	{
		fadePanel.SetActive(value: false);
		menuPanel.SetActive(value: false);
		menuLogo.SetActive(value: false);
		ShowMessageOKCancel(ScriptLocalization.LOGOFF_CONFIRM, OnLogOffConfirm, null);
	}

	public void OnLogOffConfirm()
	{
		SceneManager.LoadScene("Login");
	}

	public void OnButtonMenuExit()
	{
		fadePanel.SetActive(value: false);
		menuPanel.SetActive(value: false);
		menuLogo.SetActive(value: false);
		ShowMessageOKCancel(ScriptLocalization.EXIT_CONFIRM, OnExitConfirm, null);
	}

	/// <summary>
	/// The web player and the editor return to the Login scene instead of quitting; elsewhere the
	/// exiting message is shown before Application.Quit.
	/// </summary>
	public void OnExitConfirm()
	{
		if (Application.isWebPlayer || Application.isEditor)
		{
			SceneManager.LoadScene("Login");
			return;
		}
		infoPanelText.text = ScriptLocalization.EXITING_MSG;
		infoPanel.SetActive(value: true);
		infoPanel.transform.SetAsLastSibling();
		Application.Quit();
	}

	/// <summary>
	/// Applies the language selected in the options list; an out-of-range index keeps the current
	/// language, and it is set only when it changes.
	/// </summary>
	public void OnButtonOptionsActivate()
	{
		int selectedIndex = optionsListLanguage.SelectedIndex;
		Debug.Log("OnButtonOptionsActivate " + selectedIndex);
		string currentLanguage = LocalizationManager.CurrentLanguage;
		string text = currentLanguage;
		List<string> allLanguages = LocalizationManager.GetAllLanguages();
		if (selectedIndex >= 0 && selectedIndex < allLanguages.Count)
		{
			text = allLanguages[selectedIndex];
		}
		if (text != currentLanguage)
		{
			Debug.Log("Setting language to " + text);
			LocalizationManager.CurrentLanguage = text;
		}
	}

	/// <summary>
	/// Same selection logic as OnButtonOptionsActivate, also reading optionsListLanguage.
	/// </summary>
	public void OnLoginComboLanguageChange()
	{
		int selectedIndex = optionsListLanguage.SelectedIndex;
		Debug.Log("OnButtonOptionsActivate " + selectedIndex);
		string currentLanguage = LocalizationManager.CurrentLanguage;
		string text = currentLanguage;
		List<string> allLanguages = LocalizationManager.GetAllLanguages();
		if (selectedIndex >= 0 && selectedIndex < allLanguages.Count)
		{
			text = allLanguages[selectedIndex];
		}
		if (text != currentLanguage)
		{
			Debug.Log("Setting language to " + text);
			LocalizationManager.CurrentLanguage = text;
		}
	}

	/// <summary>
	/// Each of these buttons sets LocalizationManager.CurrentLanguage to a fixed language name.
	/// </summary>
	public void OnButtonOptionsLanguageChinese()
	{
		LocalizationManager.CurrentLanguage = "Chinese";
	}

	public void OnButtonOptionsLanguageCzech()
	{
		LocalizationManager.CurrentLanguage = "Czech";
	}

	public void OnButtonOptionsLanguageDutch()
	{
		LocalizationManager.CurrentLanguage = "Dutch";
	}

	public void OnButtonOptionsLanguageEnglish()
	{
		LocalizationManager.CurrentLanguage = "English";
	}

	public void OnButtonOptionsLanguageFilipino()
	{
		LocalizationManager.CurrentLanguage = "Filipino";
	}

	public void OnButtonOptionsLanguageFrench()
	{
		LocalizationManager.CurrentLanguage = "French";
	}

	public void OnButtonOptionsLanguageGerman()
	{
		LocalizationManager.CurrentLanguage = "German";
	}

	public void OnButtonOptionsLanguageIndonesian()
	{
		LocalizationManager.CurrentLanguage = "Indonesian";
	}

	public void OnButtonOptionsLanguageItalian()
	{
		LocalizationManager.CurrentLanguage = "Italian";
	}

	public void OnButtonOptionsLanguageJapanese()
	{
		LocalizationManager.CurrentLanguage = "Japanese";
	}

	public void OnButtonOptionsLanguageKorean()
	{
		LocalizationManager.CurrentLanguage = "Korean";
	}

	public void OnButtonOptionsLanguageNorwegian()
	{
		LocalizationManager.CurrentLanguage = "Norwegian";
	}

	public void OnButtonOptionsLanguagePolish()
	{
		LocalizationManager.CurrentLanguage = "Polish";
	}

	public void OnButtonOptionsLanguagePortuguese()
	{
		LocalizationManager.CurrentLanguage = "Portuguese";
	}

	public void OnButtonOptionsLanguageRussian()
	{
		LocalizationManager.CurrentLanguage = "Russian";
	}

	public void OnButtonOptionsLanguageSpanish()
	{
		LocalizationManager.CurrentLanguage = "Spanish";
	}

	public void OnButtonOptionsLanguageSwedish()
	{
		LocalizationManager.CurrentLanguage = "Swedish";
	}

	public void OnButtonOptionsLanguageThai()
	{
		LocalizationManager.CurrentLanguage = "Thai";
	}

	public void OnButtonOptionsLanguageVietnamese()
	{
		LocalizationManager.CurrentLanguage = "Vietnamese";
	}

	/// <summary>
	/// Replaces all chat lines: existing children are destroyed, then the text is split on newlines
	/// with empty lines dropped, and each line is added. Object.Destroy takes effect at the end of
	/// the frame, so childCount and GetChild(i) stay stable during the loop.
	/// </summary>
	public void SetChatText(string text)
	{
		for (int i = 0; i < chatContainer.transform.childCount; i++)
		{
			Object.Destroy(chatContainer.transform.GetChild(i).gameObject);
		}
		string[] array = text.Split(new char[1] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		for (int j = 0; j < array.Length; j++)
		{
			AddChatText(array[j]);
		}
	}

	/// <summary>
	/// worldPositionStays false keeps the prefab's local layout under the container.
	/// </summary>
	public void AddChatText(string text)
	{
		GameObject chatLine = Object.Instantiate(chatLinePrefab);
		chatLine.transform.SetParent(chatContainer.transform, worldPositionStays: false);
		chatLine.GetComponent<Text>().text = text;
	}

	/// <summary>
	/// Opens status only when it is not already open, so repeat clicks do not request it again.
	/// </summary>
	public void OnButtonWorldAvatar()
	{
		if (!statusPanel.activeSelf)
		{
			ShowStatus();
		}
	}

	/// <summary>
	/// Clears the message flag and lets the status panel animate out through GEAnim.
	/// </summary>
	public void OnButtonStatusOK()
	{
		isShowingMessage = false;
		statusPanel.GetComponent<GEAnim>().MoveOut();
	}

	/// <summary>
	/// When remember-me is off, the saved email and password prefs and the displayed email are
	/// cleared.
	/// </summary>
	public void OnButtonLoginCancel()
	{
		loginLoginPanel.SetActive(value: false);
		if (!loginLoginRememberMe.isOn)
		{
			GamePrefs.SetString("email", string.Empty);
			GamePrefs.SetString("password", string.Empty);
			loginEmail.text = string.Empty;
		}
	}

	public void OnButtonLoginSubmit()
	{
		loginScreen.OnButtonLogin();
	}

	public void OnButtonCreateSubmit()
	{
		loginScreen.OnButtonCreate();
	}

	public void OnButtonCreateCancel()
	{
		loginCreatePanel.SetActive(value: false);
	}

	/// <summary>
	/// Starts the exit animations and schedules the panel's deactivation, then runs and clears the
	/// pending callback immediately, so the callback runs while the panel is still animating out.
	/// </summary>
	public void OnButtonAvatarMessage()
	{
		avatarMessageAnim1.GetComponent<GEAnim>().MoveOut();
		avatarMessageAnim2.GetComponent<GEAnim>().MoveOut();
		CoroutineManager.Start(DelayedDisable(avatarMessagePanel, 0.7f));
		GameManager.PressedGUIButton();
		if (callbackFunction != null)
		{
			callbackFunction();
			callbackFunction = null;
		}
	}

	/// <summary>
	/// Deactivates go once the coroutine resumes after yielding time to CoroutineManager.
	/// </summary>
	private IEnumerator DelayedDisable(GameObject go, float time)
	{
		yield return time;
		go.SetActive(value: false);
	}

	public void OnButtonAPIKey()
	{
		CoroutineManager.Start(GetNewAPIKey());
	}

	/// <summary>
	/// Shows the server message while posting the URL-escaped login and password as query
	/// parameters, then hides it. A transport error is shown in an OK box, and an unparsable
	/// response is only logged. ResultCode is cast from double because MiniJSON decodes numbers as
	/// doubles: 1 stores the new key and refreshes the options label, and any other code shows the
	/// server's Message.
	/// </summary>
	private IEnumerator GetNewAPIKey()
	{
		DisplayServerMessage(isOn: true);
		string postUrl = BuildConfig.url + "/api.php?login=" + WWW.EscapeURL(GameManager.Instance.login) + "&md=" + WWW.EscapeURL(GameManager.Instance.password);
		// The editor log line includes the login only.
		if (Application.isEditor)
		{
			Debug.Log("GetNewAPIKey: " + BuildConfig.url + "/api.php?login=" + GameManager.Instance.login);
		}
		NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
		yield return NetworkingManager.Post(postUrl, result);
		DisplayServerMessage(isOn: false);
		if (result.error != string.Empty)
		{
			ShowMessageOK(result.error, null);
			yield break;
		}
		Debug.Log("Result: " + result.response);
		Hashtable json = MiniJSON.jsonDecode(result.response) as Hashtable;
		if (json == null)
		{
			Debug.Log("Error parsing returned JSON at index " + MiniJSON.getLastErrorIndex() + ": " + MiniJSON.getLastErrorSnippet());
			yield break;
		}
		double resultCode = (double)json["ResultCode"];
		if (resultCode == 1.0)
		{
			GameManager.Instance.playerAPIKey = (string)json["Message"];
			optionsAPIKeyText.text = "Web API Key: " + GameManager.Instance.playerAPIKey;
		}
		else
		{
			ShowMessageOK((string)json["Message"], null);
		}
	}
}
