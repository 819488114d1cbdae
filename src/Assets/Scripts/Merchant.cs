/*
 * Runs the merchant screen as a small state machine: a landing menu of buttons switches between
 * buy, sell, pack, open-pack and auction views, each run by its own manager object. Static
 * SwitchScene is the only place that changes the state; it stops every manager that exists,
 * creates the target one on first use and starts it. OnGUI, the mouse and swipe handlers and
 * Update all forward to whichever manager matches the current state, so the state and the managers
 * it needs must already be set. On top of every view it can draw a modal shadow-crystal purchase
 * popup, whose buttons go to in-app purchase, the Kongregate API or a web page depending on
 * platform and build flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;

public class Merchant : MonoBehaviour {

	/// <summary>
	/// Parallel lists for the pack being opened: card ids and whether each card has been revealed.
	/// Both are static, so every user of the class shares them, and SetOpenPackCards refills them
	/// together.
	/// </summary>
	public static List<int> openPackCards = new List<int>();
	public static List<bool> openPackViewed = new List<bool>();

	/// <summary>
	/// Cached by the Instance getter. Init checks the initialized flag so it does its work once per
	/// object, however many times it is reached through Awake and the getter.
	/// </summary>
	private static Merchant _instance;
	private bool initialized = false;

	/// <summary>
	/// These managers start null and are built on demand by SwitchScene; Init also creates
	/// packManager up front.
	/// </summary>
	private BuyManager buyManager;
	private SellManager sellManager;
	private PackManager packManager;
	private OpenPackManager openPackManager;
	private BidManager bidManager;

	/// <summary>
	/// Decides which manager receives GUI, input and per-frame calls. It starts at the enum default
	/// until _Start sets LANDING.
	/// </summary>
	private MERCHANT_STATE state;

	/// <summary>
	/// Static flag for the modal crystal purchase popup. The invisible header button sets it, the
	/// Cancel button clears it, and _Start can force it on.
	/// </summary>
	public static bool showingBuyCrystals = false;

	public Texture2D goldTexture;
	public Texture2D shadowCrystalTexture16;
	public Texture2D shadowCrystalTexture32;
	public Texture2D shadowCrystalTexture64;
	public Texture2D buyCrystalsTexture;

	public GameObject bazaar;

	private PurchasableItem[] iapItems;

	/// <summary>
	/// Finds the scene object named "Merchant" on first access, caches its Merchant component and
	/// runs Init on it. Later accesses return the cached component.
	/// </summary>
	public static Merchant Instance {
		get {
			if (_instance == null) {
				GameObject g = GameObject.Find("Merchant");
				if (g == null) {
					Debug.LogError("Merchant object not found!");
				}
				_instance = (Merchant) g.GetComponent<Merchant>();
				_instance.Init();
			}
			return _instance;
		}
	}

	public void Awake() {
		Instance.Init();
	}

	/// <summary>
	/// Fisher–Yates style shuffle: it keeps moving a random remaining element into a new list until
	/// the input is empty. The caller's list is emptied as a side effect. For example, [1,2,3]
	/// might give [2,3,1] and leave the input as [].
	/// </summary>
	public static List<E> RandomizeList<E>(List<E> inputList) {
		List<E> outputList = new List<E>();
		int ri = 0;
		while (inputList.Count > 0) {
			ri = Random.Range(0, inputList.Count);
			outputList.Add(inputList[ri]);
			inputList.RemoveAt(ri);
		}

		return outputList;
	}

	/// <summary>
	/// Parses a comma-separated id string into openPackCards. Entries that do not parse as ints are
	/// skipped, and no viewed flag is added for them, so both lists keep the same length. When
	/// hidden is true every flag starts false and the card order is shuffled. The flags need no
	/// shuffle then because they are all equal.
	/// </summary>
	public static void SetOpenPackCards(string cards, bool hidden) {
		Debug.Log("SetOpenPackCards " + hidden);
		openPackCards.Clear();
		openPackViewed.Clear();
		
		string[] ca = cards.Split(new char[]{','});
		for (int i = 0; i < ca.Length; ++i) {
			int _cid;
			if (int.TryParse(ca[i], out _cid)) {
				openPackCards.Add(_cid);
				if (hidden) {
					openPackViewed.Add(false);
				} else {
					openPackViewed.Add(true);
				}
			}
		}
		
		if (hidden) {
			// RandomizeList empties the old list, so the field is replaced by the shuffled result.
			openPackCards = RandomizeList<int>(openPackCards);
		}
	}

	/// <summary>
	/// Seeds the open-pack lists with a fixed hidden id set, frees memory and makes sure a
	/// PackManager exists before any state switch.
	/// </summary>
	private void Init() {
		if (initialized) {
			return;
		}
		initialized = true;

		Debug.Log("Merchant Init()");
		// The hidden flag set to true means these cards start unrevealed and shuffled.
		SetOpenPackCards("45,64,66,71,73,82,83,90,99,113,21,49,78,40,1,5,6,7,8",true);
		Utility.FreeMemory();
		if (Instance.packManager == null) {
			Instance.packManager = new PackManager(Instance.gameObject);
		}
	}

	// Use this for initialization
	public void Start () {
		// Runs the setup as a coroutine so that it can wait one frame partway through.
		CoroutineManager.Start(_Start());
	}

	/// <summary>
	/// Resets the popup flag, enters LANDING, refreshes the merchant inventory and sets the menu
	/// playlist. One frame later it hides the header, registers this object as the current screen
	/// manager and either shows the forced crystal popup or the merchant help. Last, it caches the
	/// purchasable items.
	/// </summary>
	private IEnumerator _Start() {
		showingBuyCrystals = false;

		state = MERCHANT_STATE.LANDING;

		GameManager.UpdateMerchantInventory();

		AudioManager am = AudioManager.Instance;
		am.ClearPlayList();
		am.AddSongToPlayList("Menu2");
		am.AddSongToPlayList("MenuTheme");
		am.Play();
		HeaderMenu hm = HeaderMenu.Instance;
		// The header is hidden only after this one-frame wait.
		yield return null;
		hm.HideHeader();
		GameManager.screenManagerObject = this.gameObject;

		// forceBuyCrystals is a one-shot request: it is cleared as soon as it opens the popup. The
		// help message is skipped in that case.
		if (GameManager.forceBuyCrystals) {
			showingBuyCrystals = true;
			GameManager.forceBuyCrystals = false;
		} else {
			HeaderMenu.ShowHelp(HeaderMenu.HelpID.merchant, null);
		}

		// iapItems stays null on the macOS player or after a critical error state. Price labels
		// then fall back to their default strings, and mobile purchase clicks open the web page
		// instead.
		if (Application.platform != RuntimePlatform.OSXPlayer && UnibillManager.state != UnibillState.CRITICAL_ERROR) {
			iapItems = Unibiller.AllPurchasableItems;
		} else {
			iapItems = null;
		}
	}
		
	/// <summary>
	/// Draws the shared bottom and header buttons first, then the view for the current state, then
	/// the crystal popup on top when it is showing. Nothing is drawn while HeaderMenu says other
	/// GUI must not draw.
	/// </summary>
	public void OnGUI() {
		if (!HeaderMenu.CanDrawOtherGUI()) {
			return;
		}
		
		int iScale = GameManager.GetGUIScale();
		GUISkin bSkin = GameManager.GetNewGUISkin();
		GUI.depth = 1;
		DrawButtons();

		switch (state) {
		case MERCHANT_STATE.LANDING:
			bSkin = GameManager.GetNewGUISkin();
			// The landing menu sits in the right third of the screen. For example, with a width of
			// 1200 the area starts at x=800 and is 400 wide.
			GUILayout.BeginArea(new Rect((float) ((Screen.width * 2) / 3), 0f, (float) (Screen.width / 3), (float) Screen.height));
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();	
				GUILayout.Label("Merchant");	
					GUILayout.FlexibleSpace();
				// The four catalog buttons all enter BOOST, then set the filter and redraw from
				// page 0. SwitchScene already resets currentPage when the state changes, so the
				// reset here also covers the filter change.
				if (GUILayout.Button("packs")) {
					SwitchScene(MERCHANT_STATE.BOOST);
					packManager.packFilter = PackManager.PackFilter.boosters;
					packManager.currentPage = 0;
					packManager.DrawCards(0);
				}
				if (GUILayout.Button("decks")) {
					SwitchScene(MERCHANT_STATE.BOOST);
					packManager.packFilter = PackManager.PackFilter.decks;
					packManager.currentPage = 0;
					packManager.DrawCards(0);
				}
				if (GUILayout.Button("sleeves")) {
					SwitchScene(MERCHANT_STATE.BOOST);
					packManager.packFilter = PackManager.PackFilter.sleeves;
					packManager.currentPage = 0;
					packManager.DrawCards(0);
				}
				if (GUILayout.Button("playmats")) {
					SwitchScene(MERCHANT_STATE.BOOST);
					packManager.packFilter = PackManager.PackFilter.playmats;
					packManager.currentPage = 0;
					packManager.DrawCards(0);
				}
				if (GUILayout.Button("buy")) {
					SwitchScene(MERCHANT_STATE.BUY);
				}
				if (GUILayout.Button("sell")) {
					SwitchScene(MERCHANT_STATE.SELL);
				}
				if (GUILayout.Button("auction")) {
					SwitchScene(MERCHANT_STATE.BID);
				}
			GUILayout.FlexibleSpace();	
				GUILayout.EndVertical();
			GUILayout.EndArea();
			break;
		case MERCHANT_STATE.BUY:
			buyManager.OnGUI();
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnGUI();
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnGUI();
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnGUI();
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnGUI();
			break;
		}
		
		
		// Modal popup 480x320 scaled by the GUI scale and centred on screen. Every position below
		// is an offset from its top-left corner times iScale.
		if (showingBuyCrystals) {
			
			GameManager.GetNewGUISkin();

			GUI.depth = -1;
			Rect rect;
			rect = new Rect();
			rect.width = 480*iScale;
			rect.height = 320*iScale;
			rect.x = (Screen.width-rect.width)/2f;
			rect.y = (Screen.height-rect.height)/2f;

			float popupY = rect.y;
			float popupX = rect.x;

			GUI.DrawTexture(rect, buyCrystalsTexture);

			// Label alignment is saved and restored so the centred text does not leak into later
			// GUI drawing.
			TextAnchor prevAnchor = GUI.skin.label.alignment;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			rect.y = popupY + 37*iScale;
			rect.height = 16*iScale;
			GUI.contentColor = new Color32(222, 222, 133, 255);
			GUI.Label(rect, "Buy Shadow Crystals", "text");

			GUI.contentColor = Color.white;
			rect.x = popupX + 65*iScale;
			rect.y = popupY + 97*iScale;
			rect.width = 61*iScale;
			rect.height = 18*iScale;
			GUI.Label(rect, "Crystals", "text");

			// Rows step down by 45 from offset 118, giving 118, 163, 208 and 253. The crystal
			// icons and buy buttons line up with these rows.
			rect.y = popupY + 118*iScale;
			GUI.Label(rect, "200", "text");
			rect.y += 45*iScale;
			GUI.Label(rect, "500", "text");
			rect.y += 45*iScale;
			GUI.Label(rect, "1000", "text");
			rect.y += 45*iScale;
			GUI.Label(rect, "2000", "text");

			rect.x = popupX + 155*iScale;
			rect.y = popupY + 97*iScale;
			rect.width = 49*iScale;
			rect.height = 18*iScale;
			GUI.Label(rect, "Bonus", "text");
			GUI.contentColor = new Color32(255, 200, 7, 255);
			rect.y = popupY + 118*iScale;
			// Bonus plus base gives the total column: 200+20=220, 500+100=600, 1000+300=1300,
			// 2000+700=2700.
			GUI.Label(rect, "20", "text");
			rect.y += 45*iScale;
			GUI.Label(rect, "100", "text");
			rect.y += 45*iScale;
			GUI.Label(rect, "300", "text");
			rect.y += 45*iScale;
			GUI.Label(rect, "700", "text");

			GUI.contentColor = Color.white;
			rect.x = popupX + 237*iScale;
			rect.y = popupY + 97*iScale;
			rect.width = 50*iScale;
			rect.height = 18*iScale;
			GUI.Label(rect, "Total", "text");
			GUI.contentColor = new Color32(23, 132, 240, 255);
			rect.y = popupY + 118*iScale;
			GUI.Label(rect, "220", "text");
			rect.y += 45*iScale;
			GUI.Label(rect, "600", "text");
			rect.y += 45*iScale;
			GUI.Label(rect, "1300", "text");
			rect.y += 45*iScale;
			GUI.Label(rect, "2700", "text");

			GUI.contentColor = Color.white;
			
			GUI.skin.label.alignment = prevAnchor;
			
			rect.y = popupY + 118*iScale;
			rect.x = popupX + 37*iScale;
			rect.width = 16*iScale;
			rect.height = 16*iScale;

			// Icon textures exist only for scales 1, 2 and 4. Any other scale leaves tex null.
			Texture2D tex = null;
			if (iScale == 1) {
				tex = shadowCrystalTexture16;
			} else if (iScale == 2) {
				tex = shadowCrystalTexture32;
			} else if (iScale == 4) {
				tex = shadowCrystalTexture64;
			}
			
			GUI.Label(rect, tex, "blank");
			rect.y = popupY + 163*iScale;
			GUI.Label(rect, tex, "blank");
			rect.y = popupY + 209*iScale;
			GUI.Label(rect, tex, "blank");
			rect.y = popupY + 254*iScale;
			GUI.Label(rect, tex, "blank");



			rect.x = popupX + 324*iScale;
			rect.y = popupY + 106*iScale;
			rect.width = 125*iScale;
			rect.height = 41*iScale;
			// Each popup button rectangle is added to GameManager.buttons.
			GameManager.buttons.Add(rect);

			// A stored IAP receipt means an earlier purchase is still being validated. While it
			// exists, every buy button only shows a wait message.
			bool hasPendingPurchase = GamePrefs.HasKey("IAP_receipt");


			// Click routing: on iPhone or Android it uses a store purchase when store items loaded
			// and otherwise opens the web shop with the player's login. With the Kongregate flag
			// it uses that API, and on other platforms it opens the web shop. The next three
			// buttons follow the same rules for their own products.
			if(GUI.Button(rect, GetPriceForProduct("com.valnotec.darkprophecies.two","$1.99"), "button_box")){
				if (hasPendingPurchase) {
					HeaderMenu.ShowMessageOK("Please wait, you have a pending purchase that will be validated soon...", null);
				} else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
					if (iapItems != null && iapItems.Length > 0) {
						Unibiller.initiatePurchase("com.valnotec.darkprophecies.two", string.Empty);
					} else {
						Application.OpenURL("http://game.crystalshop.example/buycrystals.php?login="+ GameManager.Instance.login);
					}
				} else if (BuildConfig.enableKongregate) {
					KongregateAPI.PurchaseItem("two");
				} else {
					Application.OpenURL("http://game.crystalshop.example/buycrystals.php?login="+ GameManager.Instance.login);
				}
			}
			
			rect.y += 45*iScale;
			GameManager.buttons.Add(rect);
			if(GUI.Button(rect, GetPriceForProduct("com.valnotec.darkprophecies.five","$4.99"), "button_box")){
				if (hasPendingPurchase) {
					HeaderMenu.ShowMessageOK("Please wait, you have a pending purchase that will be validated soon...", null);
				} else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
					if (iapItems != null && iapItems.Length > 0) {
						Unibiller.initiatePurchase("com.valnotec.darkprophecies.five", string.Empty);
					} else {
						Application.OpenURL("http://game.crystalshop.example/buycrystals.php?login="+ GameManager.Instance.login);
					}
				} else if (BuildConfig.enableKongregate) {
					KongregateAPI.PurchaseItem("five");
				} else {
					Application.OpenURL("http://game.crystalshop.example/buycrystals.php?login="+ GameManager.Instance.login);
				}
			}
			
			// This step is 44, not 45, so the buttons sit at offsets 106, 151, 195 and 239.
			rect.y += 44*iScale;
			GameManager.buttons.Add(rect);
			if(GUI.Button(rect, GetPriceForProduct("com.valnotec.darkprophecies.ten","$9.99"), "button_box")){
				if (hasPendingPurchase) {
					HeaderMenu.ShowMessageOK("Please wait, you have a pending purchase that will be validated soon...", null);
				} else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
					if (iapItems != null && iapItems.Length > 0) {
						Unibiller.initiatePurchase("com.valnotec.darkprophecies.ten", string.Empty);
					} else {
						Application.OpenURL("http://game.crystalshop.example/buycrystals.php?login="+ GameManager.Instance.login);
					}
				} else if (BuildConfig.enableKongregate) {
					KongregateAPI.PurchaseItem("ten");
				} else {
					Application.OpenURL("http://game.crystalshop.example/buycrystals.php?login="+ GameManager.Instance.login);
				}
			}
			
			rect.y += 44*iScale;
			GameManager.buttons.Add(rect);
			if(GUI.Button(rect, GetPriceForProduct("com.valnotec.darkprophecies.twenty","$19.99"), "button_box")){
				if (hasPendingPurchase) {
					HeaderMenu.ShowMessageOK("Please wait, you have a pending purchase that will be validated soon...", null);
				} else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
					if (iapItems != null && iapItems.Length > 0) {
						Unibiller.initiatePurchase("com.valnotec.darkprophecies.twenty", string.Empty);
					} else {
						Application.OpenURL("http://game.crystalshop.example/buycrystals.php?login="+ GameManager.Instance.login);
					}
				} else if (BuildConfig.enableKongregate) {
					KongregateAPI.PurchaseItem("twenty");
				} else {
					Application.OpenURL("http://game.crystalshop.example/buycrystals.php?login="+ GameManager.Instance.login);
				}
			}
			
			rect.height = 46*iScale;
			rect.width = 160*iScale;
			rect.y = popupY + 280*iScale;
			// Places the earn button so that it and the Cancel button 180 to its right form a
			// centred pair. For example, with a width of 1024 at scale 1, earn sits at x=337 and
			// Cancel at x=517.
			rect.x = (Screen.width - 350*iScale)/2;
			GameManager.buttons.Add(rect);
			if (!Application.isEditor) {

				if (GUI.Button(rect, "EARN CRYSTALS")) {
					if (Application.platform == RuntimePlatform.IPhonePlayer) {
					
					}else if (Application.platform == RuntimePlatform.Android) {
						// Android passes the player id to the offer wall only after it has been
						// parsed as an int.
						int uid = int.Parse(GameManager.Instance.playerId);
						Debug.Log("Showing Offers for uid " + uid);
						TapjoyAndroid.setUserId(""+uid);
						TapjoyAndroid.showOffers();

					} else if (BuildConfig.enableKongregate) {
						KongregateAPI.ShowOffers();
					}else {
						Application.OpenURL("http://game.crystalshop.example/buycrystals.php?login="+ GameManager.Instance.login);
						
					}
				}

				
				
			} else {
				// In the editor the earn button is not drawn. x is preset so that the +180 below
				// leaves Cancel centred alone: (1024-160)/2-180+180 = 432.
				rect.x = (Screen.width - 160*iScale)/2-180*iScale;
			}

			rect.x += 180*iScale;
			GameManager.buttons.Add(rect);
			// Cancel also calls HeaderMenu.DisplayServerMessage(false) before it closes the popup.
			if (GUI.Button(rect, ScriptLocalization.Cancel)) {
				HeaderMenu.DisplayServerMessage(false);
				showingBuyCrystals = false;
			}
			GUI.depth = 1;
		}

	}

	/// <summary>
	/// Like the other input handlers below, this forwards to the manager for the current state. In
	/// LANDING, or in any state without a case, the event is ignored.
	/// </summary>
	public void OnMouseDown(GameObject obj) {
		switch (state) {
		case MERCHANT_STATE.BUY:
			buyManager.OnMouseDown(obj);
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnMouseDown(obj);
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnMouseDown(obj);
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnMouseDown(obj);
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnMouseDown(obj);
			break;
		}
	}

	/// <summary>
	/// Hover enter follows the same state routing.
	/// </summary>
	public void OnMouseEnter(GameObject obj) {
		switch (state) {
		case MERCHANT_STATE.BUY:
			buyManager.OnMouseEnter(obj);
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnMouseEnter(obj);
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnMouseEnter(obj);
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnMouseEnter(obj);
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnMouseEnter(obj);
			break;
		}
	}

	/// <summary>
	/// Hover over follows the same state routing.
	/// </summary>
	public void OnMouseOver(GameObject obj) {
		switch (state) {
		case MERCHANT_STATE.BUY:
			buyManager.OnMouseOver(obj);
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnMouseOver(obj);
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnMouseOver(obj);
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnMouseOver(obj);
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnMouseOver(obj);
			break;
		}
	}

	/// <summary>
	/// Drag follows the same state routing.
	/// </summary>
	public void OnMouseDrag(GameObject obj) {
		switch (state) {
		case MERCHANT_STATE.BUY:
			buyManager.OnMouseDrag(obj);
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnMouseDrag(obj);
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnMouseDrag(obj);
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnMouseDrag(obj);
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnMouseDrag(obj);
			break;
		}
	}

	/// <summary>
	/// Mouse up follows the same state routing.
	/// </summary>
	public void OnMouseUp(GameObject obj) {
		switch (state) {
		case MERCHANT_STATE.BUY:
			buyManager.OnMouseUp(obj);
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnMouseUp(obj);
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnMouseUp(obj);
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnMouseUp(obj);
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnMouseUp(obj);
			break;
		}
	}

	/// <summary>
	/// Swipes pass the vertical position through to the active manager.
	/// </summary>
	public void OnSwipeLeft(float y) {
		switch (state) {
		case MERCHANT_STATE.BUY:
			buyManager.OnSwipeLeft(y);
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnSwipeLeft(y);
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnSwipeLeft(y);
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnSwipeLeft(y);
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnSwipeLeft(y);
			break;
		}
	}

	/// <summary>
	/// Right swipes use the same routing as left swipes.
	/// </summary>
	public void OnSwipeRight(float y) {
		switch (state) {
		case MERCHANT_STATE.BUY:
			buyManager.OnSwipeRight(y);
			break;
		case MERCHANT_STATE.SELL:
			sellManager.OnSwipeRight(y);
			break;
		case MERCHANT_STATE.BOOST:
			packManager.OnSwipeRight(y);
			break;
		case MERCHANT_STATE.OPEN:
			openPackManager.OnSwipeRight(y);
			break;
		case MERCHANT_STATE.BID:
			bidManager.OnSwipeRight(y);
			break;
		}
	}

	/// <summary>
	/// Only the open-pack view receives per-frame updates.
	/// </summary>
	public void Update() {
		if (state == MERCHANT_STATE.OPEN) {
			openPackManager.Update();
		}
	}
	
	public void OnOK() {	}

	/// <summary>
	/// Draws the bottom action button and the currency header. In OPEN it shows REVEAL until every
	/// card is viewed, then DONE, which returns to the pack list. In other non-landing states it
	/// shows back, unless the popup is up or HeaderMenu forbids drawing.
	/// </summary>
	public void DrawButtons() {
		GUIStyle style = new GUIStyle();
		style.stretchHeight = true;
		style.stretchWidth = true;
		
		int iScale = GameManager.GetGUIScale();
		GUISkin bSkin = GameManager.GetNewGUISkin();

		if (state == MERCHANT_STATE.OPEN) {
			// revealAll ends true only when every viewed flag is true; an empty list also counts
			// as all revealed.
			bool revealAll = true;
			for (int i = 0; i < openPackViewed.Count; ++i) {
				if (!openPackViewed[i]) {
					revealAll = false;
					break;
				}
			}

			GameManager.GetNewGUISkin();
			if (!revealAll) {
				if (GUI.Button(new Rect((Screen.width/2-57*iScale), Screen.height-40*iScale, 115*iScale, 40*iScale), "REVEAL")) {
					openPackManager.RevealAll();
				}				
			} else {
				if (GUI.Button(new Rect((Screen.width/2-57*iScale), Screen.height-40*iScale, 115*iScale, 40*iScale), "DONE")) {
					SwitchScene(MERCHANT_STATE.BOOST);
				}
			}
			GameManager.GetGUISkin();
		} else {
			if (state != MERCHANT_STATE.LANDING) {
				if (!showingBuyCrystals) {
					if (HeaderMenu.CanDrawOtherGUI()) {
						GameManager.GetNewGUISkin();
						if (GUI.Button(new Rect(50*iScale, Screen.height-40*iScale, 115*iScale, 40*iScale), "back")) {
							SwitchScene(MERCHANT_STATE.LANDING);
						}
						GameManager.GetGUISkin();
					}
				}
				
			}
			
		}
		
		// The currency header appears in every view except the landing menu, and also over it
		// while the popup is open.
		if (state != MERCHANT_STATE.LANDING || showingBuyCrystals) {
			GameManager.GetNewGUISkin();

			GUIStyle gLabel = new GUIStyle();
			gLabel.wordWrap = false;
			gLabel.normal.textColor = new Color(230.0f/255.0f, 230.0f/255.0f, 230.0f/255.0f);
			GUILayout.BeginArea(GameManager.GetScreenRect());
			GUILayout.Space(2*iScale);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (!showingBuyCrystals) {
				// Below 50 crystals it shows one prompt, from 50 to 99 another, and from 100 up
				// none. Prompts are hidden while the popup is open.
				if (GameManager.GetPlayerShadowCrystals() < 50) {
					GUILayout.Label("Get more crystals!", "blank");
					GUILayout.Space(10*iScale);
				} else if (GameManager.GetPlayerShadowCrystals() < 100) {
					GUILayout.Label("Earn free crystals!", "blank");
					GUILayout.Space(10*iScale);
				}
			}
			GUILayout.Label("" + GameManager.GetPlayerShadowCrystals(), gLabel);
			if (iScale == 1) {
				GUILayout.Label(shadowCrystalTexture16, "blank", GUILayout.Width(13*iScale), GUILayout.Height(13*iScale));
			} else if (iScale == 2) {
				GUILayout.Label(shadowCrystalTexture32, "blank", GUILayout.Width(13*iScale), GUILayout.Height(13*iScale));
			} else if (iScale == 4) {
				GUILayout.Label(shadowCrystalTexture64, "blank", GUILayout.Width(13*iScale), GUILayout.Height(13*iScale));
			}

			GUILayout.Space(10*iScale);
			GUILayout.Label("" + GameManager.GetPlayerMoney(), gLabel);
			GUILayout.Label(goldTexture, "blank", GUILayout.Width(13*iScale), GUILayout.Height(13*iScale));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
			

			// An invisible button across the middle half of the top strip opens the crystal popup,
			// unless the buy view's filter popup is showing.
			if (GUI.Button(new Rect(Screen.width/4, 0, Screen.width/2, 32*iScale), string.Empty, "blank")) {
				if (Instance.buyManager==null || !Instance.buyManager._showFiltersPopUp) {
					showingBuyCrystals = true;
				}
			}

		}

		// Resets to Unity's default skin so later OnGUI code does not inherit the skin set here.
		GUI.skin = null;
	}
	
	/// <summary>
	/// Does nothing when the target equals the current state. Otherwise it stops every manager
	/// created so far, stores the new state and shows the bazaar object only on the landing menu.
	/// It then creates the matching manager if needed and starts it.
	/// </summary>
	public static void SwitchScene(MERCHANT_STATE _state) {
		if (Instance.state == _state) return;
		if (Instance.buyManager != null) Instance.buyManager.Play(false);
		if (Instance.sellManager != null) Instance.sellManager.Play(false);
		if (Instance.packManager != null) Instance.packManager.Play(false);
		if (Instance.openPackManager != null) Instance.openPackManager.Play(false);
		if (Instance.bidManager != null) Instance.bidManager.Play(false);

		Instance.state = _state;

		if (Instance.state == MERCHANT_STATE.LANDING) {
			Instance.bazaar.SetActive(true);
		} else {
			Instance.bazaar.SetActive(false);
		}

		switch (Instance.state) {
		case MERCHANT_STATE.BUY:
			if (Instance.buyManager == null) {
				Instance.buyManager = new BuyManager(Instance.gameObject);
			}
			Instance.buyManager.Play(true);
			break;
		case MERCHANT_STATE.SELL:
			if (Instance.sellManager == null) {
				Instance.sellManager = new SellManager(Instance.gameObject);
			}
			Instance.sellManager.Play(true);
			break;
		case MERCHANT_STATE.BOOST:
			if (Instance.packManager == null) {
				Instance.packManager = new PackManager(Instance.gameObject);
			}
			// Entering BOOST always restarts the pack list at the first page.
			Instance.packManager.currentPage = 0;
			Instance.packManager.Play(true);
			break;
		case MERCHANT_STATE.OPEN:
			if (Instance.openPackManager == null) {
				Instance.openPackManager = new OpenPackManager(Instance.gameObject);
			}
			Instance.openPackManager.Play(true);
			break;
		case MERCHANT_STATE.BID:
			if (Instance.bidManager == null) {
				Instance.bidManager = new BidManager(Instance.gameObject);
			}
			Instance.bidManager.Play(true);
			break;
		}
	}

	void log(string log) {
		Debug.Log(log);
	}

	/// <summary>
	/// With the Kongregate flag the label comes from the id's suffix; an unknown suffix falls
	/// through to the default. Otherwise it uses the store's localized price for a matching id when
	/// that price is non-empty. The given default is returned in every other case.
	/// </summary>
	private string GetPriceForProduct(string productIdentifier, string defaultPrice) {
		if (BuildConfig.enableKongregate) {
			if (productIdentifier.EndsWith(".two")) {
				return "20 Kreds";
			} else if (productIdentifier.EndsWith(".five")) {
				return "50 Kreds";
			} else if (productIdentifier.EndsWith(".ten")) {
				return "100 Kreds";
			} else if (productIdentifier.EndsWith(".twenty")) {
				return "200 Kreds";
			}
		} else if (iapItems != null) {
			for (int i = 0; i < iapItems.Length; ++i) {
				if (iapItems[i].Id == productIdentifier && iapItems[i].localizedPriceString != null && iapItems[i].localizedPriceString != string.Empty) {
					return iapItems[i].localizedPriceString;
				}
			}
		}
		return defaultPrice;
	}

	/// <summary>
	/// Forwards a pack purchase to the pack manager; it does nothing if that manager does not
	/// exist.
	/// </summary>
	public void OnPurchasePack() {
		if (packManager != null) {
			packManager.OnPurchasePack();
		}
	}

	/// <summary>
	/// Forwards a card sale to the sell manager; it does nothing before the sell view has been
	/// opened.
	/// </summary>
	public void OnSellCard() {
		if (sellManager != null) sellManager.OnSellCard();
	}

}
