/*
 * Runs a deck-building screen: the deck being built lives in one CardData, the cards that can
 * still be added in another, and the player moves cards between them by tapping or dragging.
 * _Start fills the deck and then the fullLibrary pool according to GameManager.deckBuilderType
 * (Normal, AI or meltdown), and RebuildLibrary turns that pool, minus what is in the deck, into
 * the visible library filtered by CheckCard. Every frame OnGUI draws exactly one of the load,
 * load-slot or save-slot screens, or else the scroll and deck buttons, chosen by the isShowing
 * flags. The mouse callbacks, Update and the blockedInput/clickedLastCard pair together run the
 * tap-to-inspect and drag-to-move flow. Saved decks are grouped by hero index in savedDecks, and
 * both the save and load paths read that grouping.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using I2.Loc;

public class DeckBuilder : MonoBehaviour
{
    const int MAX_CARD_PER_PAGE = 10;

    /// <summary>
    /// The deck under construction. Its first entry, cardNumbers[0], is treated as the hero by
    /// CheckCard, the SAVE button, AddCardToDeck and StartJoinGame.
    /// </summary>
    CardData deckCards = new CardData();
    /// <summary>
    /// Cards that can still be added. RebuildLibrary rebuilds it from fullLibrary, and
    /// AddCardToDeck and RemoveCardFromDeck edit it in place between rebuilds.
    /// </summary>
    CardData libraryCards = new CardData();
    public Transform DeckTransform;
    public Transform LibraryTransform;

    /// <summary>
    /// Every card number available this session, one list entry per copy. RebuildLibrary works on a
    /// copy, so this list keeps the full pool while cards move in and out of the deck.
    /// </summary>
    List<int> fullLibrary = new List<int>();

    /// <summary>
    /// The card currently lifted to the camera for inspection. While it is set, blockedInput is
    /// true and DrawDeckButtons offers ADD or REMOVE for it. Update clears both once the object is
    /// gone.
    /// </summary>
    GameObject clickedLastCard;
    /// <summary>
    /// Local position of the card when it is released. OnMouseUp compares it with firstPosition to
    /// tell a tap from a drag, and reads its z to find the drop zone.
    /// </summary>
    Vector3 lastPosition = new Vector3(0, 0, 0);
    Vector3 firstPosition = new Vector3(0, 0, 0);
    Vector3 firstPos;

    /// <summary>
    /// Scroll offsets measured in card indices. Each scroll button moves them by 5, and the
    /// matching transform is tweened to 40 units per index.
    /// </summary>
    int currentDeck = 0;
    int currentLibrary = 0;

    /// <summary>
    /// Set while a card is being inspected or a modal message is open. OnOK, OnSaveOK and the
    /// ADD/REMOVE actions clear it, and so does Update when clickedLastCard no longer exists.
    /// </summary>
    bool blockedInput = false;
    /// <summary>
    /// True when the last release ended away from where the press started. DrawDeckButtons draws
    /// none of its main buttons while it is set.
    /// </summary>
    bool isDrugged = false;

    /// <summary>
    /// Guards Init, so savedDecks is allocated only once even though both Awake and _Start call it.
    /// </summary>
    bool initialized;

    public Texture2D goldTexture;
    public Texture2D shadowCrystalTexture16;
    public Texture2D shadowCrystalTexture32;
    public Texture2D shadowCrystalTexture64;

    /// <summary>
    /// Cached by Instance. _Start sets it to null so the next access rebinds to the object named
    /// "DeckBuilder" in the current scene.
    /// </summary>
    static DeckBuilder _instance;

    /// <summary>
    /// Set by OnMouseDown. Update reads it together with onPress and onPressTime to decide when a
    /// press has turned into a drag.
    /// </summary>
    Transform dragCardTran = null;
    bool onPress = false;
    float onPressTime = 0.0f;

    /// <summary>
    /// lastPingTime paces the meltdown LobbyPing in Update. started gates that ping: _Start sets it
    /// at the end, and the START button clears it before joining.
    /// </summary>
    System.DateTime startTime;
    System.DateTime lastPingTime;
    bool started;

    /// <summary>
    /// 33 lists indexed by the hero index that ProcessSavedDecks computes. Each list holds the raw
    /// comma-separated deck strings for that hero, in GameManager.savedDecks order, and position k
    /// is used as slot k+1.
    /// </summary>
    List<string>[] savedDecks = new List<string>[33];
    /// <summary>
    /// Distance a card is moved back along the camera's forward axis when a drag begins.
    /// </summary>
    float topY = 2f;
    /// <summary>
    /// Slot that OnConfirmPurchase saves into. DrawSaveSlotScreen sets it just before showing an
    /// unlock prompt.
    /// </summary>
    int confirmPurchaseSlot = 1;
    /// <summary>
    /// Last response text from GetTourInfo or GetRandom4Packs. Callers parse it after yielding on
    /// those coroutines.
    /// </summary>
    string serverResult = string.Empty;

    static int MELTDOWN_TIME_LIMIT = 300;

    /// <summary>
    /// Looks up the object named "DeckBuilder" on first use, takes its DeckBuilder component and
    /// runs Init on it before returning it.
    /// </summary>
    public static DeckBuilder Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject deckBuilderObject = GameObject.Find("DeckBuilder");
                if (deckBuilderObject == null)
                {
                    Debug.LogError("DeckBuilder object not found!");
                }
                
                _instance = deckBuilderObject.GetComponent<DeckBuilder>();
                _instance.Init();
            }

            return _instance;
        }
    }

    GameObject emptyDeck;

    /// <summary>
    /// OnGUI checks these three flags in this order, so the load screen wins over the load-slot
    /// screen, which wins over the save-slot screen, and only one of them draws per frame.
    /// </summary>
    bool isShowingLoad = false;
    bool isShowingLoadSlot = false;
    bool isShowingSaveSlot = false;
    /// <summary>
    /// Hero index used to index savedDecks, heroIcons and altHeroIcons on the load-slot and
    /// save-slot screens.
    /// </summary>
    int curHeroForSlot = 1;
    /// <summary>
    /// When true, RebuildLibrary lists only cards for which CheckCard returns 1. When false it also
    /// lists cards returning 0, marked unusable. The flag also decides whether reaching or leaving
    /// the four-copy cap removes and restores library entries or only toggles their usable state.
    /// </summary>
    bool hideUnusable = true;

    /// <summary>
    /// Indexed by hero index. The load screen reads entries 1 to 32.
    /// </summary>
    public Texture2D[] heroIcons;
    public Texture2D[] altHeroIcons;
    public Texture2D classOn;
    public Texture2D frame;

    /// <summary>
    /// Counts matching entries with a linear scan. For [5,7,5,5] and check 5 it returns 3.
    /// RemoveCardFromDeck uses it to count how many copies of a card the pool holds.
    /// </summary>
    public static int CountListValues(List<int> listToCheck, int check)
    {
        int count = 0;

        for (int i = 0; i < listToCheck.Count; i++)
        {
            if (listToCheck[i] == check)
            {
                count++;
            }
        }

        return count;
    }

    /// <summary>
    /// Going through Instance binds _instance and runs Init before any other code here touches
    /// savedDecks.
    /// </summary>
    public void Awake()
    {
        Instance.Init();
        Popup.Hide();
        Popup.SetPopupLocation(new Vector3(0, -82, 15));
    }

    /// <summary>
    /// Allocates the 33 hero buckets. The early return makes repeated calls do nothing.
    /// </summary>
    void Init()
    {
        if (initialized)
        {
            return;
        }

        for (int i = 0; i < 33; i++)
        {
            savedDecks[i] = new List<string>();
        }

        initialized = true;
    }

    /// <summary>
    /// Setup runs as a coroutine so it can wait a frame and wait on server requests.
    /// </summary>
    public void Start()
    {
        CoroutineManager.Start(_Start());
    }

    /// <summary>
    /// The deck is filled before the library, because RebuildLibrary subtracts deck cards from the
    /// pool. In meltdown mode this also waits on two server requests before the library exists.
    /// </summary>
    IEnumerator _Start()
    {
        TexturePreloader.ClearQueue();
        resetStateFilterCombox();
        // Clearing the cache forces Instance to look up this scene's object again. Init returns
        // early if that component is already set up.
        _instance = null;
        Instance.Init();

        startTime = System.DateTime.Now;
        lastPingTime = System.DateTime.Now;

        HeaderMenu header = HeaderMenu.Instance;

        AudioManager am = AudioManager.Instance;
        am.ClearPlayList();
        am.AddSongToPlayList("Menu2");
        am.AddSongToPlayList("MenuTheme");
        am.Play();

        // Both collections share this object as manager. Each gets its own parent transform, which
        // is also the transform the scroll buttons tween.
        deckCards.manager = gameObject;
        deckCards.parent = DeckTransform;
        deckCards.isDeck = true;

        libraryCards.manager = gameObject;
        libraryCards.parent = LibraryTransform;
        libraryCards.isDeck = false;

        List<int> playerCards = new List<int>();

        // For any other builder type, including meltdown, the deck starts empty here.
        if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.Normal)
        {
            playerCards = GameManager.GetPlayerDeck();
        }
        else if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.AI)
        {
            playerCards = GameManager.GetAIDeck();
        }

        // Each entry adds one copy. Layout and the quantity digits are refreshed once after the
        // loop instead of per card.
        for (int i = 0; i < playerCards.Count; i++)
        {
            deckCards.AddCard(playerCards[i], true, false, true);
        }

        deckCards.UpdatePositions(0.0f);
        deckCards.UpdateQuantities();

        // Waits one frame between building the deck and building the library.
        yield return null;

        if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.Normal)
        {
            fullLibrary = GameManager.GetPlayerLibrary();
        }
        else if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.AI)
        {
			// The AI pool holds one copy each of cards 1 to 20 and four copies each of cards 21 to
			// 200, which is 20 + 180 × 4 = 740 entries.
			for(int i = 1; i <= 20; i++)
			{
				fullLibrary.Add(i);
			}
			
			for(int i = 21; i <= 200; i++)
			{
				for(int j = 0; j < 4; j++)
				{
					fullLibrary.Add(i);
				}
			}
        }
        else if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.meltdown)
        {
            // GetGameMode is awaited first. Unusable cards are shown from the start in this mode,
            // and GetRandom4Packs leaves the pack list in serverResult.
            yield return GetGameMode();
            hideUnusable = false;
			yield return GetRandom4Packs();
			
			// Packs are separated by '#' and cards by ','. For example, "12,15#40" adds 12, 15 and
			// 40. int.Parse throws on any piece that is not a number, including the single empty
			// piece that an empty response splits into.
			string[] decksString = serverResult.Split('#');

			fullLibrary = new List<int>();

			for (int i = 0; i < decksString.Length; i++)
			{
				string[] deckArray = decksString[i].Split(',');

				for (int j = 0; j < deckArray.Length; j++)
				{
					int cardNumber = (int)int.Parse(deckArray[j]);
					fullLibrary.Add(cardNumber);
				}
			}
			
			// From the player's own library, only numbers at or above 510000 join the meltdown
			// pool, on top of the pack cards.
			List<int> realLibrary = GameManager.GetPlayerLibrary();
			for(int i = 0; i < realLibrary.Count; i++)
			{
				if(realLibrary[i] >= 510000)
				{
					fullLibrary.Add(realLibrary[i]);
				}
			}
        }

        // Builds and lays out the library, then resets both scroll offsets. firstAdd is set so
        // that the first hero picked in meltdown pulls in the whole pool.
        RebuildLibrary(true);
        currentLibrary = 0;
        currentDeck = 0;
        firstAdd = true;

        yield return null;

        // The header is hidden and this object is registered as the active screen before saved
        // decks are grouped. Setting started then lets Update begin meltdown pings.
        header.HideHeader();
        GameManager.screenManagerObject = gameObject;

        ProcessSavedDecks();
        started = true;

        startTime = System.DateTime.Now;
        HeaderMenu.ShowHelp(HeaderMenu.HelpID.deckBuilder);
    }

    /// <summary>
    /// Rebuilds the per-hero buckets from GameManager.savedDecks. The first comma field of each
    /// deck string is the hero number, and it is mapped to a bucket index by the range ladder
    /// below.
    /// </summary>
    void ProcessSavedDecks()
    {
        for (int i = 0; i < 33; i++)
        {
            savedDecks[i] = new List<string>();
        }

        for (int i = 0; i < GameManager.savedDecks.Count; i++)
        {
            // Only the first field is parsed here. The whole string is kept in the bucket for
            // LoadSavedDeck to split again.
            string[] newCardsArray = GameManager.savedDecks[i].Split(',');
            int hero = int.Parse(newCardsArray[0]);

            // Ranges are tested from the highest threshold down, so each number falls into the
            // first range that fits. Examples: 31305 gives 31305 − 31300 + 20 = 25, 30305 gives
            // 25, 20201 gives 31, 10212 gives 12, and 1007 gives 7. The SAVE button in
            // DrawDeckButtons uses the same ladder, so the two must change together.
            if (hero > 31300)
            {
                hero = hero - 31300 + 20;
            }
            else if (hero > 30300)
            {
                hero = hero - 30300 + 20;
            }
            else if (hero > 21200)
            {
                hero = hero - 21200 + 30;
            }
            else if (hero > 21000)
            {
                hero = hero - 21000 + 20;
            }
            else if (hero > 20200)
            {
                hero = hero - 20200 + 30;
            }
            else if (hero > 20000)
            {
                hero = hero - 20000 + 20;
            }
            else if (hero > 11200)
            {
                hero -= 11200;
            }
            else if (hero > 10200)
            {
                hero -= 10200;
            }
            else if (hero > 1000)
            {
                hero -= 1000;
            }

            // Decks for the same hero keep their order in GameManager.savedDecks, which the slot
            // screens read as slot order.
            savedDecks[hero].Add(GameManager.savedDecks[i]);
        }
    }

    /// <summary>
    /// Empties the deck and rebuilds the library against it, so every pooled card returns, and
    /// resets both scroll positions. Hero removal, hero changes, CLEAR and LoadSavedDeck all use
    /// it.
    /// </summary>
    public void ResetLibrary(bool updatePositions)
    {
        deckCards.Clear();
        // With the deck empty, CheckCard returns 1 only for heroes. So under hideUnusable the
        // rebuilt library shows just heroes, and otherwise it shows everything with only heroes
        // usable.
        RebuildLibrary(false);

        LibraryTransform.localPosition = new Vector3();
        currentLibrary = 0;
        DeckTransform.localPosition = new Vector3();
        currentDeck = 0;

        if (updatePositions)
        {
            libraryCards.UpdatePositions(0.0f);
            libraryCards.UpdateQuantities();
        }
    }

    /// <summary>
    /// Rebuilds the visible library from fullLibrary: deck cards are subtracted, the rest is
    /// filtered through CheckCard, and the scroll is reset because the list has changed.
    /// </summary>
    public void RebuildLibrary(bool updatePositions)
    {
        libraryCards.Clear();
        List<int> deckCardsList = deckCards.GetCards();

        // The copy keeps fullLibrary intact, so later rebuilds and RemoveCardFromDeck's ownership
        // count still see the whole pool.
        List<int> fullLibraryClone = new List<int>(fullLibrary);

        // List.Remove takes out only the first match, so each deck entry below 510000 removes one
        // copy. Numbers at or above 510000 are not subtracted and stay listed while they are in
        // the deck.
        for(int i = 0; i < deckCardsList.Count; i++)
        {
            if(deckCardsList[i] < 510000)
            {
                fullLibraryClone.Remove(deckCardsList[i]);
            }
        }
        
        LibraryTransform.localPosition = new Vector3();
        currentLibrary = 0;

        // With hideUnusable, only cards returning 1 are added. Otherwise every card not returning
        // -1 is added, and the second argument marks it usable or not. CheckCard can run twice per
        // card in that branch.
        for (int i = 0; i < fullLibraryClone.Count; i++)
        {
            if (hideUnusable)
            {
                if (CheckCard(fullLibraryClone[i]) == 1)
                {
                    libraryCards.AddCard(fullLibraryClone[i], true, false, false);
                }
            }
            else if (CheckCard(fullLibraryClone[i]) != -1)
            {
                libraryCards.AddCard(fullLibraryClone[i], CheckCard(fullLibraryClone[i]) == 1, false, false);
            }
        }

        // Callers that go on changing the collections pass false and lay out once at the end.
        if (updatePositions)
        {
            libraryCards.UpdatePositions(0.0f);
            libraryCards.UpdateQuantities();
        }
    }

    /// <summary>
    /// Shows a quantity badge on a card using four digit objects. All four are hidden first, so an
    /// early return leaves no badge, and the digits are then taken off the number from the largest
    /// place down.
    /// </summary>
    public static void DrawNumberOfCard(GameObject card, int number, bool displayOneQty = false)
    {
        if (card == null) return;

        BasicCard bc = card.GetComponent<BasicCard>();

        bc.numOnes.SetActive(false);
        bc.numTens.SetActive(false);
        bc.numHundreds.SetActive(false);
        bc.numThousands.SetActive(false);

        // By default a badge appears only for 2 or more copies. With displayOneQty it appears for
        // 1 or more, and calling it with 0 and true just hides all digits.
        if (!displayOneQty)
        {
            if (number <= 1) return;
        }
        else
        {
            if (number <= 0) return;
        }

        // Four digit objects can show at most 9999, so larger counts are clamped.
        if (number > 9999) number = 9999;

        Vector3 pos = card.transform.position;

        bool hasHundreds = false;
        bool hasThousands = false;

        int thousands = 0;
        int hundreds = 0;
        int tens = 0;
        int ones = 0;

        if (number < 1000 && number >= 100)
        {
            thousands = 120;
        }
        else if (number < 100 && number >= 10)
        {
            hundreds = 120;
        }
        else if (number < 10)
        {
            tens = 120;
        }

        // Digits are peeled off by integer division and subtraction. For 1234: thousands = 1
        // leaves 234, hundreds = 2 leaves 34, tens = 3 leaves 4, and ones = 4.
        if (number >= 1000)
        {
            hasThousands = true;
            thousands = (int)(number / 1000);
            number -= thousands * 1000;
        }

        if (thousands > 0)
        {
            pos = card.transform.position;
            pos.x += 6.7f;
            pos.y += 0.2f;
            pos.z -= 11.4f;

            bc.numThousands.SetActive(true);
            QuasaRelCard.SetNumber(bc.numThousands, thousands);
        }

        if (number >= 100 || hasThousands)
        {
            hasHundreds = true;
            hundreds = (int)(number / 100);
            number -= hundreds * 100;
        }

        if (hundreds > 0)
        {
            pos = card.transform.position;
            pos.x -= 1.7f;
            pos.y += 0.2f;
            pos.z -= 11.4f;

            bc.numHundreds.SetActive(true);
            QuasaRelCard.SetNumber(bc.numHundreds, hundreds);
        }

        if (number >= 10 || hasHundreds || hasThousands)
        {
            tens = (int)(number / 10);
            number -= tens * 10;
        }

        if (tens > 0 || hasHundreds || hasThousands)
        {
            pos = card.transform.position;
            pos.x -= 8.7f;
            pos.y += 0.2f;
            pos.z -= 11.4f;

            bc.numTens.SetActive(true);
            QuasaRelCard.SetNumber(bc.numTens, tens);
        }

        // Past the early returns, the ones digit is shown in every case.
        pos = card.transform.position;
        ones = number % 10;
        pos.x -= 15.7f;
        pos.y += 0.2f;
        pos.z -= 11.4f;

        bc.numOnes.SetActive(true);
        QuasaRelCard.SetNumber(bc.numOnes, ones);

        return;
    }

    /// <summary>
    /// Draws the arrow buttons that scroll the deck (top band, left and right edges) and the
    /// library (lower band, same edges). Each arrow appears only when there is room to scroll that
    /// way. Skipped while input is blocked or a message is open.
    /// </summary>
    void DrawScrollButtons()
    {
        if (blockedInput) return;
        if (HeaderMenu.IsShowingMessage()) return;

        int scale = GameManager.GetGUIScale();
        // Vertical split between the two bands. For example, height 768 at scale 1 gives 291.84 −
        // 20 = 271.84.
        float startY = (Screen.height * 0.38f) - (40 * scale / 2);

        GameManager.GetGUISkin();

        Rect buttonUp = new Rect(0, 0, 40 * scale, startY);
        Rect buttonDown = new Rect(Screen.width - 40 * scale, 0, 40 * scale, startY);

        Rect buttonLeft = new Rect(0, startY + 40 * scale, 40 * scale, Screen.height - startY - 80 * scale);
        Rect buttonRight = new Rect(Screen.width - 40 * scale, startY + 40 * scale, 40 * scale, Screen.height - startY - 80 * scale);

        bool drawButtonUp = true;
        bool drawButtonDown = true;

        // The up arrow is hidden at the top. The down arrow is hidden once currentDeck reaches
        // Count − 5, which also hides it when the deck has 5 entries or fewer.
        if (currentDeck == 0)
        {
            drawButtonUp = false;
        }

        // With 12 deck entries the limit is 7, so pressing down at 5 moves to 10 and is clamped
        // back to 7.
        if (currentDeck >= (deckCards.cardNumbers.Count - 5))
        {
            drawButtonDown = false;
        }

        if (drawButtonUp)
        {
            GameManager.buttons.Add(buttonUp);
            if (GUI.Button(buttonUp, "<", "button_box_arial")) // UP
            {
                GameManager.PressedGUIButton();
                currentDeck -= 5;
                if (currentDeck < 0) currentDeck = 0;
                // The deck transform is tweened over 0.5 s to 40 units per index, so an offset of
                // 5 puts it at 200.
                sTween.moveTo(DeckTransform.gameObject, 0.5f, 0, 40 * currentDeck, 0, 0);
                Utility.FreeMemory();
            }
        }

        if (drawButtonDown)
        {
            GameManager.buttons.Add(buttonDown);
            if (GUI.Button(buttonDown, ">", "button_box_arial")) // DOWN
            {
                GameManager.PressedGUIButton();
                currentDeck += 5;
                if (currentDeck >= (deckCards.cardNumbers.Count - 5)) currentDeck = (deckCards.cardNumbers.Count - 5);
                sTween.moveTo(DeckTransform.gameObject, 0.5f, 0, 40 * currentDeck, 0, 0);
                Utility.FreeMemory();
            }
        }

        drawButtonUp = true;
        drawButtonDown = true;

        if (currentLibrary == 0)
        {
            drawButtonUp = false;
        }

        // The library limit uses integer division, Count / 2 − 4. For 30 library entries that is
        // 11, and for fewer than 10 it is below zero, which hides the right arrow at offset 0.
        if (currentLibrary >= ((libraryCards.Count / 2) - 4))
        {
            drawButtonDown = false;
        }

        if (drawButtonUp)
        {
            GameManager.buttons.Add(buttonLeft);
            if (GUI.Button(buttonLeft, "<", "button_box_arial")) // LEFT
            {
                GameManager.PressedGUIButton();
                currentLibrary -= 5;
                if (currentLibrary < 0) currentLibrary = 0;
                sTween.moveTo(LibraryTransform.gameObject, 0.5f, 0, 40 * currentLibrary, 0, 0);
                Utility.FreeMemory();
            }
        }

        if (drawButtonDown)
        {
            GameManager.buttons.Add(buttonRight);
            if (GUI.Button(buttonRight, ">", "button_box_arial")) // RIGHT
            {
                GameManager.PressedGUIButton();
                currentLibrary += 5;
                // Same clamping as the deck. At offset 10 with a limit of 11, one press gives 15
                // and is clamped to 11.
                if (currentLibrary >= ((libraryCards.Count / 2) - 4)) currentLibrary = ((libraryCards.Count / 2) - 4);
                sTween.moveTo(LibraryTransform.gameObject, 0.5f, 0, 40 * currentLibrary, 0, 0);
                Utility.FreeMemory();
            }
        }

        GameManager.GetNewGUISkin();
    }

    /// <summary>
    /// Draws the ADD/REMOVE button for an inspected card, then the main button row: CLEAR, buttons
    /// that depend on the builder type, and a card count, followed by the filter menu. Before a
    /// hero is chosen it shows only a prompt.
    /// </summary>
    void DrawDeckButtons()
    {
        if (HeaderMenu.IsShowingMessage()) return;

        int scale = GameManager.GetGUIScale();
        // The toggle button appears only once the inspected card has stopped tweening and has
        // moved away from where it started, so it is not offered mid-flight.
        if (blockedInput && clickedLastCard != null && !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.localPosition != firstPosition)
        {
            Rect toggleCardRect = new Rect((Screen.width - 160 * scale) / 2, Screen.height - (50 * scale), 160 * scale, 46 * scale);
            // These screen sizes, and scale 2 on heights under 768, move the button from bottom
            // centre to the right edge, vertically centred.
            if (Screen.width == 480 || Screen.width == 960 || (scale == 2 && Screen.height < 768))
            {
                toggleCardRect = new Rect(Screen.width - 156 * scale, (Screen.height - 46 * scale) / 2, 160 * scale, 46 * scale);
            }

            // Deck membership chooses REMOVE or ADD. ADD is offered only when CheckCard allows the
            // card. The card is put back under its source parent before the deck and library are
            // changed.
            int number = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
            if (deckCards.Contains(clickedLastCard))
            {
                if (GUI.Button(toggleCardRect, "REMOVE"))
                {
                    GameManager.PressedGUIButton();
                    clickedLastCard.transform.parent = DeckTransform;
                    clickedLastCard = null;
                    blockedInput = false;
                    RemoveCardFromDeck(number, true, false);
                }
            }
            else
            {
                if (CheckCard(number) == 1)
                {
                    if (GUI.Button(toggleCardRect, "ADD"))
                    {
                        GameManager.PressedGUIButton();
                        clickedLastCard.transform.parent = LibraryTransform;
                        clickedLastCard = null;
                        blockedInput = false;
                        AddCardToDeck(number);
                    }
                }
            }
        }

        // Nothing below is drawn while a card is inspected, after a drag release, while the last
        // clicked card is tweening, or while a server request is pending.
        if (blockedInput || isDrugged || sTween.IsMoving(clickedLastCard) || GameManager.isServerProcessing)
        {
            return;
        }

		float startY = (Screen.height * 0.38f) - (40 * scale / 2);

        // An empty deck means no hero has been chosen yet, and CheckCard then allows only heroes.
        if (deckCards.Count == 0)
        {
            GUILayout.BeginArea(new Rect(0, startY, Screen.width, Screen.height - startY));
            GUILayout.BeginVertical();

            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();

            GUILayout.Label("FIRST, CHOOSE THE HERO FOR THE DECK");

            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            GUILayout.EndVertical();
            GUILayout.EndArea();
        }
        else
        {
            GUILayout.BeginArea(new Rect(0, startY, Screen.width, Screen.height - startY));
            GUILayout.BeginVertical();

            GUILayout.BeginHorizontal();
            // CLEAR keeps unusable cards visible in meltdown and hides them in the other modes
            // before resetting.
            if (GUILayout.Button("CLEAR") && !blockedInput)
            {
                GameManager.PressedGUIButton();

                if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.meltdown)
                {
                    hideUnusable = false;
                }
                else
                {
                    hideUnusable = true;
                }
                ResetLibrary(true);
            }

            if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.Normal)
            {
                if (GUILayout.Button("SAVE") && !blockedInput)
                {
                    GameManager.PressedGUIButton();

                    // GetDeckCount leaves out numbers at or above 510000, so only other cards
                    // count towards the 30 minimum.
                    if (GetDeckCount() < 30)
                    {
                        blockedInput = true;
                        HeaderMenu.ShowMessageOK("Your deck must contain a minimum of 30 cards.", OnOK);
                    }
                    else
                    {
                        // Maps the deck's hero to its savedDecks bucket with the same ladder as
                        // ProcessSavedDecks. For example, a hero of 10212 gives bucket 12.
                        curHeroForSlot = deckCards.cardNumbers[0];
                        if (curHeroForSlot > 31300)
                        {
                            curHeroForSlot = curHeroForSlot - 31300 + 20;
                        }
                        else if (curHeroForSlot > 30300)
                        {
                            curHeroForSlot = curHeroForSlot - 30300 + 20;
                        }
                        else if (curHeroForSlot > 21200)
                        {
                            curHeroForSlot = curHeroForSlot - 21200 + 30;
                        }
                        else if (curHeroForSlot > 21000)
                        {
                            curHeroForSlot = curHeroForSlot - 21000 + 20;
                        }
                        else if (curHeroForSlot > 20200)
                        {
                            curHeroForSlot = curHeroForSlot - 20200 + 30;
                        }
                        else if (curHeroForSlot > 20000)
                        {
                            curHeroForSlot = curHeroForSlot - 20000 + 20;
                        }
                        else if (curHeroForSlot > 11200)
                        {
                            curHeroForSlot -= 11200;
                        }
                        else if (curHeroForSlot > 10200)
                        {
                            curHeroForSlot -= 10200;
                        }
                        else if (curHeroForSlot > 1000)
                        {
                            curHeroForSlot -= 1000;
                        }

                        Debug.Log("curHeroForSlot " + curHeroForSlot);
                        // When the hero has no saved deck the deck goes straight to slot 1.
                        // Otherwise the slot picker opens on the next OnGUI pass.
                        if (savedDecks[curHeroForSlot].Count == 0)
                        {
                            GameManager.SetPlayerDeck(deckCards.GetCards(), 1, gameObject);
                        }
                        else
                        {
                            isShowingSaveSlot = true;
                        }
                    }
                }

                // The offline check comes first, so the LOAD button is not drawn at all when
                // offline.
                if (!GameManager.isOffline && GUILayout.Button("LOAD") && !blockedInput)
                {
                    GameManager.PressedGUIButton();
                    blockedInput = true;
                    isShowingLoad = true;
                }
            }
            else if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.AI)
            {
                // AI mode saves the built deck as the AI deck and starts a game against it. The
                // same card list is also set as the enemy deck.
                if (GUILayout.Button("PLAY") && !blockedInput)
                {
                    GameManager.PressedGUIButton();
                    if (GetDeckCount() < 30)
                    {
                        blockedInput = true;
                        HeaderMenu.ShowMessageOK("The AI deck must contain a minimum of 30 cards.", OnOK);
                    }
                    else
                    {
                        GameManager.InsertAIDeck(deckCards.GetCards());
                        blockedInput = true;

                        // Match state is set before the scene loads: qid to 999, and the match id,
                        // history and turn index cleared, with observing off.
                        GameManager.qid = 999;
                        GameManager.mid = 0;
                        GameManager.mpHistory = string.Empty;
                        GameManager.mpTurnIndex = 0;
                        GameManager.mpIsObserving = false;
                        GameManager.SetEnemyDeck(deckCards.GetCards());
                        GameManager.LoadScene("GamePlay");
                    }
                }
            }
            else if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.meltdown)
            {
                // The button alignment is saved here and restored right after START, so the change
                // affects that one button only.
                TextAnchor ta = GUI.skin.button.alignment;
                GUI.skin.button.alignment = TextAnchor.MiddleCenter;
                if (GUILayout.Button("START", "button_red", GUILayout.Width(155 * scale)) && !GameManager.isServerProcessing)
                {
                    GameManager.PressedGUIButton();

                    if (GetDeckCount() < 30)
                    {
                        blockedInput = true;
                        HeaderMenu.ShowMessageOK("You must have at least 30 cards in your deck.", OnOK);
                    }
                    else
                    {
                        // Clearing started stops Update's lobby ping while StartJoinGame submits
                        // the deck.
                        HeaderMenu.DisplayServerMessage(true);
                        started = false;
                        CoroutineManager.Start(StartJoinGame());
                    }
                }
                GUI.skin.button.alignment = ta;

                // With no match id, leaving just returns to the Lobby scene. Otherwise the lobby
                // is told the player is leaving the match.
                if (GUILayout.Button("LEAVE") && !blockedInput )
                {
                    GameManager.PressedGUIButton();
                    
                    if (GameManager.mid == 0)
                    {
                        GameManager.LoadScene("Lobby");
                    }
                    else
                    {
                        GameManager.LobbyLeaveGame();
                    }
                }
            }

            // Shows "1 card" for one and adds the plural s above one, for example "30 cards".
            int deckCount = GetDeckCount();
            string msgStr = deckCount.ToString() + " card";
            if (deckCount > 1)
            {
                msgStr += "s";
            }

            GUILayout.FlexibleSpace();
            GUILayout.Label(msgStr);

            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.EndArea();

            ShowSearchCards();
        }
    }

    /// <summary>
    /// Takes one card out of the deck and adds it back to the library. Removing the hero, unless
    /// ignoreRemovedHero is set, clears the whole deck. When the deck held four copies before this
    /// call, the card's related numbers become addable again.
    /// </summary>
    void RemoveCardFromDeck(int cardNumber, bool updatePositions, bool ignoreRemovedHero)
    {
        Popup.Hide();
        Popup.Delay(0.5f);

        CardNumberInfo ci = QuasaRelCard.GetCardInfo(cardNumber);
        // The count is read before removal, so 4 here means the deck was at the four-copy cap.
        int oldCount = deckCards.NormalizedCount(cardNumber);

        // A hero removal leaves the other cards without a hero, so the deck is cleared.
        // AddCardToDeck passes ignoreRemovedHero when it swaps to a hero with the same usableBy
        // and wants to keep the deck.
        if (ci.cardType == CardTypeEnum.Hero && !ignoreRemovedHero)
        {
            if(GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.meltdown)
            {
                hideUnusable = false;
            }
            else
            {
                hideUnusable = true;
            }
            ResetLibrary(true);
        }
        else
        {
            // Numbers at or above 510000 are never subtracted from the library by RebuildLibrary,
            // so they are only removed from the deck here and not added back.
            if (cardNumber >= 510000)
            {
                deckCards.RemoveCard(cardNumber, true);
            }
            else
            {
                deckCards.RemoveCard(cardNumber, updatePositions);

                // The copy goes back to the library only if it passes the current type filter,
                // which matches what RebuildLibrary would list.
                if (QuasaRelCard.filterCards(ci.cardNumber, ci.cardSet, type))
                {
                    libraryCards.AddCard(cardNumber, true, updatePositions, false);
                }
            }
        }

        // Leaving the cap reopens the card at N, N + 1000 and N + 2000. With hideUnusable, missing
        // copies of each are added back. Otherwise they are only marked usable again.
        if (oldCount == 4)
        {
            int normalizedCardNumber = QuasaRelCard.GetNormalizedCardNumber(cardNumber);
            if (hideUnusable)
            {
                for (int i = 0; i < 3; i++)
                {
                    // Copies to restore = copies in the pool − copies in the deck − copies already
                    // in the library. Example: 5 in the pool, 3 now in the deck, and 1 just added
                    // back gives 5 − 3 − 1 = 1 more.
                    int libraryQty = CountListValues(fullLibrary, normalizedCardNumber) - deckCards.Quantity(normalizedCardNumber) - libraryCards.Quantity(normalizedCardNumber);

                    for (int j = 0; j < libraryQty; j++)
                    {
                        libraryCards.AddCard(normalizedCardNumber, true, updatePositions, false);
                    }

                    normalizedCardNumber += 1000;
                }
            }
            else
            {
                libraryCards.SetUsable(normalizedCardNumber, true);
                libraryCards.SetUsable(normalizedCardNumber + 1000, true);
                libraryCards.SetUsable(normalizedCardNumber + 2000, true);
            }
        }
    }

    /// <summary>
    /// In meltdown, the first hero added also moves every eligible library card into the deck. Set
    /// back to true in _Start.
    /// </summary>
    public bool firstAdd = true;

    /// <summary>
    /// Adds one card to the deck and updates the library to match. This handles hero replacement,
    /// the four-copy cap, the exclusive groups at or above 510000, locking the card's related
    /// numbers once the cap is reached, and rebuilding the library after a new hero.
    /// </summary>
    void AddCardToDeck(int cardNumber)
    {
        Popup.Hide();
        Popup.Delay(0.5f);

        bool hadHero = false;

        CardNumberInfo cnic = QuasaRelCard.GetCardInfo(cardNumber);

        // Adding a second hero: if both heroes share usableBy, the old one is removed and the rest
        // of the deck is kept. Otherwise the whole deck is cleared first.
        if (deckCards.Count > 0 && cnic.cardType == CardTypeEnum.Hero)
        {
            CardNumberInfo oldHero = QuasaRelCard.GetCardInfo(deckCards.cardNumbers[0]);

            QuasaRelCard card1 = new QuasaRelCard(oldHero.cardNumber, oldHero.cardSet);
            QuasaRelCard card2 = new QuasaRelCard(cnic.cardNumber, cnic.cardSet);

            // Passing true for ignoreRemovedHero keeps RemoveCardFromDeck from clearing the deck.
            // hadHero makes the end of this method skip the library rebuild.
            if (card1.usableBy == card2.usableBy)
            {
                RemoveCardFromDeck(deckCards.cardNumbers[0], false, true);
                hadHero = true;
            }
            else
            {
                ResetLibrary(false);
            }
        }

        // NormalizedCount is read before the add. At 4 the add is refused, the card is tweened
        // back to where the press began, and input stays blocked until the message's OK.
        int normalizedCount = deckCards.NormalizedCount(cardNumber);
        if (normalizedCount >= 4)
        {
            HeaderMenu.ShowMessageOK("Sorry, your deck can only contain 4 of the same card.", OnOK);

            sTween.moveTo(clickedLastCard, 0.5f, 0, firstPosition);
            blockedInput = true;
        }
        else
        {
            // Numbers at or above 540000 replace any already in the deck, and so do numbers from
            // 510000 to 539999. Each group keeps at most one entry. The i-- makes up for the shift
            // after each removal.
            if (cardNumber >= 540000)
            {
                for(int i = 0; i < deckCards.Count; i++)
                {
                    if(deckCards.cardNumbers[i] >= 540000)
                    {
                        deckCards.RemoveCard(deckCards.cardNumbers[i], false);
                        // Without this step back, the entry that shifts into index i after a
                        // removal would be skipped.
                        i--;
                    }
                }
            }
            else if (cardNumber >= 510000)
            {
                for(int i = 0; i < deckCards.Count; i++)
                {
                    if(deckCards.cardNumbers[i] >= 510000 && deckCards.cardNumbers[i] < 540000)
                    {
                        deckCards.RemoveCard(deckCards.cardNumbers[i], false);
                        i--;
                    }
                }
            }
            // The library side depends on the number: at or above 510000 the entry stays in the
            // library and only the layout is refreshed, otherwise one copy leaves the library.
            deckCards.AddCard(cardNumber, true, true, true);

            // This matches RebuildLibrary, which never subtracts these numbers from the pool.
            if (cardNumber >= 510000)
            {
                libraryCards.UpdatePositions(0.2f);
            }
            else
            {
                libraryCards.RemoveCard(cardNumber, true);
            }

            // A count of 3 before the add means the cap has just been reached, so the card at N, N
            // + 1000 and N + 2000 is removed from the library or marked unusable, depending on
            // hideUnusable.
            if (normalizedCount == 3)
            {
                int normalizedCardNumber = QuasaRelCard.GetNormalizedCardNumber(cardNumber);
                if (hideUnusable)
                {
                    for (int i = 0; i < libraryCards.Count; i++)
                    {
                        if (
                            (libraryCards.cardNumbers[i] == normalizedCardNumber) ||
                            (libraryCards.cardNumbers[i] == normalizedCardNumber + 1000) ||
                            (libraryCards.cardNumbers[i] == normalizedCardNumber + 2000)
                            )
                        {
                            libraryCards.RemoveCard(libraryCards.cardNumbers[i], true);
                            i--;
                        }
                    }
                }
                else
                {
                    libraryCards.SetUsable(normalizedCardNumber, false);
                    libraryCards.SetUsable(normalizedCardNumber + 1000, false);
                    libraryCards.SetUsable(normalizedCardNumber + 2000, false);
                }
            }

            // After a hero is added the library is rebuilt under the new hero's CheckCard rules,
            // unless the hero was a same-class swap, where only the deck layout changes.
            if (cnic.cardType == CardTypeEnum.Hero)
            {
                // The first meltdown hero pulls every library card that is not a hero, not Sleeves
                // and not Playmat into the deck. The loop steps back after each removal because
                // the list shifts.
                if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.meltdown && firstAdd)
                {
                    for (int i = 0; i < libraryCards.Count; i++)
                    {
                        cnic = QuasaRelCard.GetCardInfo(libraryCards.cardNumbers[i]);

                        if (cnic.cardType != CardTypeEnum.Hero &&
                            cnic.cardSet != CardSet.Sleeves &&
                            cnic.cardSet != CardSet.Playmat)
                        {
                            deckCards.AddCard(libraryCards.cardNumbers[i], true, false, true);
                            libraryCards.RemoveCard(libraryCards.cardNumbers[i], false);
                            i--;
                        }
                    }
                    firstAdd = false;
                    deckCards.UpdatePositions(0.2f);
                }

                // A fresh hero, or one that replaced a different class, rebuilds the library with
                // unusable cards hidden.
                if (!hadHero)
                {
                    hideUnusable = true;
                    RebuildLibrary(true);
                }
                else
                {
                    deckCards.UpdatePositions(0.2f);
                }
            }
        }
    }

    /// <summary>
    /// type is static and so outlives the scene. Resetting it here starts each visit with all card
    /// types and the filter menu closed.
    /// </summary>
    void resetStateFilterCombox()
    {
        type = TypeSearch.all;
        showComboxTypeSearch = false;
    }

    /// <summary>
    /// Read by CheckCard and RemoveCardFromDeck through QuasaRelCard.filterCards. Changed only by
    /// the filter buttons, by resetStateFilterCombox and by LoadSavedDeck.
    /// </summary>
    public static TypeSearch type;
    bool showComboxTypeSearch = false;
    /// <summary>
    /// Draws the Filter toggle in the bottom-right area and, when open, the unusable toggle and the
    /// card-type buttons. Each choice sets the filter or the unusable mode, rebuilds the library
    /// and closes the menu.
    /// </summary>
    void ShowSearchCards()
    {
        int scale = GameManager.GetGUIScale();
        GameManager.GUILayoutBottomRight();
        GUILayout.BeginVertical();
        // isHideUnusable and temp are read once at the start of the frame, so the extra Begin and
        // End layout groups stay paired even when a button below changes hideUnusable or
        // showComboxTypeSearch during the frame.
        bool isHideUnusable = false;
        if (hideUnusable) isHideUnusable = true;
        float offsetY = -10 * scale;

        // temp keeps the menu's open state from before the Filter button can toggle it, so the
        // closing EndVertical/EndHorizontal matches the opening one.
        bool temp = showComboxTypeSearch;

        if (showComboxTypeSearch)
        {
            if (isHideUnusable)
            {
                GUILayout.BeginHorizontal();
                GUILayout.BeginVertical();
                GUILayout.FlexibleSpace();
            }

            if (!hideUnusable && GUILayout.Button("Hide Unusable"))
            {
                GameManager.PressedGUIButton();
                hideUnusable = true;
                showComboxTypeSearch = false;
                type = TypeSearch.all;
                RebuildLibrary(true);
            }
            if (hideUnusable && GUILayout.Button("Show Unusable"))
            {
                GameManager.PressedGUIButton();
                hideUnusable = false;
                showComboxTypeSearch = false;
                type = TypeSearch.all;
                RebuildLibrary(true);
            }

            // Negative spacing of −10 × scale pulls the stacked buttons closer together.
            GUILayout.Space(offsetY);

            if (hideUnusable)
            {
                if (GUILayout.Button("All"))
                {
                    GameManager.PressedGUIButton();
                    type = TypeSearch.all;
                    RebuildLibrary(true);
                    showComboxTypeSearch = false;
                }
                GUILayout.Space(offsetY);

                if (GUILayout.Button("Ally"))
                {
                    GameManager.PressedGUIButton();
                    type = TypeSearch.allies;
                    RebuildLibrary(true);
                    showComboxTypeSearch = false;
                }
                GUILayout.Space(offsetY);

                if (GUILayout.Button("Aligned Ally"))
                {
                    GameManager.PressedGUIButton();
                    type = TypeSearch.alignedallies;
                    RebuildLibrary(true);
                    showComboxTypeSearch = false;
                }
                GUILayout.Space(offsetY);

                if (GUILayout.Button("Ability"))
                {
                    GameManager.PressedGUIButton();
                    type = TypeSearch.abilities;
                    RebuildLibrary(true);
                    showComboxTypeSearch = false;
                }

                // The type buttons are split into two columns when the menu opened with unusable
                // cards hidden. The else branch runs only when Hide Unusable was pressed during
                // this frame.
                if (isHideUnusable)
                {
                    GUILayout.EndVertical();
                    GUILayout.BeginVertical();
                    GUILayout.FlexibleSpace();
                }
                else
                {
                    GUILayout.Space(offsetY);
                }

                if (GUILayout.Button("Artifact/Trap"))
                {
                    GameManager.PressedGUIButton();
                    type = TypeSearch.items;
                    RebuildLibrary(true);
                    showComboxTypeSearch = false;
                }
                GUILayout.Space(offsetY);

                if (GUILayout.Button("Armor"))
                {
                    GameManager.PressedGUIButton();
                    type = TypeSearch.armors;
                    RebuildLibrary(true);
                    showComboxTypeSearch = false;
                }
                GUILayout.Space(offsetY);

                if (GUILayout.Button("Weapon"))
                {
                    GameManager.PressedGUIButton();
                    type = TypeSearch.weapons;
                    RebuildLibrary(true);
                    showComboxTypeSearch = false;
                }
                GUILayout.Space(offsetY);

                if (GUILayout.Button("Location"))
                {
                    GameManager.PressedGUIButton();
                    type = TypeSearch.locations;
                    RebuildLibrary(true);
                    showComboxTypeSearch = false;
                }
                GUILayout.Space(offsetY);

                if (GUILayout.Button("Extras"))
                {
                    GameManager.PressedGUIButton();
                    type = TypeSearch.sleeves;
                    RebuildLibrary(true);
                    showComboxTypeSearch = false;
                }
                GUILayout.Space(offsetY);
            }
        }

        // Toggles the menu. The layout groups opened above are still closed using the values read
        // at the start of the frame.
        if (GUILayout.Button("Filter"))
        {
            GameManager.PressedGUIButton();

            showComboxTypeSearch = !showComboxTypeSearch;
        }

        // Closes the horizontal group opened at the start of the frame, under the same two
        // conditions.
        if (isHideUnusable && temp)
        {
            GUILayout.EndVertical();
            GUILayout.EndHorizontal();
        }

        GUILayout.EndVertical();

        GameManager.GUILayoutBottomRightEnd();
    }

    /// <summary>
    /// Callback for the OK messages. It unblocks the input blocked when the message was shown.
    /// </summary>
    public void OnOK()
    {
        blockedInput = false;
    }

    /// <summary>
    /// Unblocks input and regroups GameManager.savedDecks into the hero buckets.
    /// </summary>
    public void OnSaveOK()
    {
        blockedInput = false;
        ProcessSavedDecks();
    }

    /// <summary>
    /// Saves the deck into the slot chosen on the save screen when the unlock prompt is accepted,
    /// and closes that screen.
    /// </summary>
    public void OnConfirmPurchase()
    {
        GameManager.SetPlayerDeck(deckCards.GetCards(), confirmPurchaseSlot, gameObject);
        isShowingSaveSlot = false;
    }

    /// <summary>
    /// Draws nothing while the header says another GUI has priority. The new skin is applied before
    /// any screen draws.
    /// </summary>
    public void OnGUI()
    {
        if (!HeaderMenu.CanDrawOtherGUI()) return;

        GameManager.GetNewGUISkin();

        // The load, load-slot and save-slot screens replace the main buttons completely while they
        // are shown.
        if (isShowingLoad)
        {
            DrawLoadScreen();
        }
        else if (isShowingLoadSlot)
        {
            DrawLoadSlotScreen();
        }
        else if (isShowingSaveSlot)
        {
            DrawSaveSlotScreen();
        }
        else
        {
            DrawScrollButtons();
            DrawDeckButtons();
        }
    }

    public int loadPage = 0;

    /// <summary>
    /// Full-screen list of hero portraits, twenty per page across two pages. Heroes with a saved
    /// deck can be clicked: a single deck loads straight into slot 1, more open the slot chooser.
    /// Heroes without one are drawn greyed out.
    /// </summary>
    private void DrawLoadScreen()
    {
        // Size follows the portrait texture. At scale 1 it is halved and at scale 4 doubled, so a
        // 64-pixel icon is drawn at 32 or 128.
        float size = heroIcons[1].height;
        int scale = GameManager.GetGUIScale();
        if (scale == 1)
        {
            size /= 2;
        }
        else if (scale == 4)
        {
            size *= 2;
        }

        Rect pBtnRect = new Rect(45 * scale, Screen.height / 2 - 125 * scale, 25 * scale, 250 * scale);
        Rect nBtnRect = new Rect(Screen.width - 45 * scale - 25 * scale, Screen.height / 2 - 125 * scale, 25 * scale, 250 * scale);
        // On these compact screens the page buttons are shortened and centred. For example, scale
        // 1 with a height of 320 gives 480 − 160 − 150 = 170, and y = (320 − 170) / 2 = 75.
        if (Screen.width == 480 || Screen.width == 960 || (scale == 2 && Screen.height < 768))
        {
            pBtnRect.height = 480 * scale - Screen.height / 2 - 150 * scale;
            pBtnRect.y = (Screen.height - pBtnRect.height) / 2;
            nBtnRect.height = pBtnRect.height;
            nBtnRect.y = pBtnRect.y;
        }

        GUIStyle heroIconStyleCustom = new GUIStyle();
        heroIconStyleCustom.normal.background = frame;
        heroIconStyleCustom.hover.background = classOn;
        heroIconStyleCustom.onHover.background = classOn;

        GUIStyle emptyStyleCustom = new GUIStyle();

        Rect backgroundRect = new Rect(0, 0, Screen.width, Screen.height);
        GUI.Box(backgroundRect, string.Empty, "window");

        GameManager.GetGUISkin();
        // There are only two pages, so only one arrow is drawn: page 0 shows ">" and page 1 shows
        // "<".
        if (loadPage > 0 && GUI.Button(pBtnRect, "<", "button_box_arial") && !blockedInput)
        {
            loadPage--;
        }

        if (loadPage == 0 && GUI.Button(nBtnRect, ">", "button_box_arial") && !blockedInput)
        {
            loadPage++;
        }
        GameManager.GetNewGUISkin();

        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));

        GUILayout.BeginHorizontal();

        GUILayout.FlexibleSpace();

        GUILayout.BeginVertical();

        GUILayout.FlexibleSpace();
        GUILayout.Space(10 * scale);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        // Page 0 covers hero indices 1 to 20 and page 1 covers 21 to 32.
        int startHeroIndex = 1;
        int endHeroIndex = 20;
        if (loadPage == 1)
        {
            startHeroIndex = 21;
            endHeroIndex = 32;
        }

        for (int i = startHeroIndex; i <= endHeroIndex; i++)
        {
            // The portrait is drawn as a label, and a framed button is laid over it by stepping
            // back with Space(−size), so the hover frame overlaps the icon.
            if (savedDecks[i].Count >= 1)
            {
                heroIconStyleCustom.normal.background = heroIcons[i];
                GUILayout.Label(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size));
                GUILayout.Space(-size);

                heroIconStyleCustom.normal.background = frame;
                if (GUILayout.Button(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size)))
                {
                    GameManager.PressedGUIButton();
                    // One saved deck is loaded straight from slot 1. Several switch to the slot
                    // chooser for this hero.
                    if (savedDecks[i].Count == 1)
                    {
                        CoroutineManager.Start(LoadSavedDeck(i, 1));
                    }
                    else
                    {
                        curHeroForSlot = i;
                        isShowingLoad = false;
                        isShowingLoadSlot = true;
                    }
                }
            }
            else
            {
                // GUI.color tints the portrait grey and semi-transparent, and is restored to white
                // right after so later controls are not tinted.
                GUI.color = new Color(0.5f, 0.5f, 0.5f, 0.75f);

                heroIconStyleCustom.normal.background = heroIcons[i];
                GUILayout.Label(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size));
                GUILayout.Space(-size);

                heroIconStyleCustom.normal.background = frame;
                if (GUILayout.Button(string.Empty, emptyStyleCustom, GUILayout.Width(size), GUILayout.Height(size)))
                {
                    GameManager.PressedGUIButton();
                }

                GUI.color = Color.white;
            }

            GUILayout.Space(5 * scale);
            // A row ends after each index divisible by 5. Page 0 gives four rows of five, and page
            // 1 gives 21–25, 26–30 and 31–32.
            if (i % 5 == 0)
            {
                GUILayout.FlexibleSpace();
                GUILayout.EndHorizontal();

                GUILayout.Space(5 * scale);

                GUILayout.BeginHorizontal();
                GUILayout.FlexibleSpace();

                backgroundRect.x = (Screen.width - 378 * scale) / 2;
                backgroundRect.y += 58 * scale;
            }
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.FlexibleSpace();

        GUILayout.EndVertical();

        GUILayout.FlexibleSpace();

        GUILayout.EndHorizontal();

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        if (GUILayout.Button(ScriptLocalization.Cancel))
        {
            GameManager.PressedGUIButton();
            isShowingLoad = false;
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.EndArea();
        GameManager.GetNewGUISkin();
    }

    /// <summary>
    /// Slot chooser for loading. It is only reached from DrawLoadScreen when the hero has more than
    /// one saved deck, so slots 1 and 2 always exist, and slot 3 is shown when a third exists.
    /// </summary>
    private void DrawLoadSlotScreen()
    {
        // The base is 128, doubled at scale 2 and quadrupled at scale 4, so scale 2 gives 256.
        float size = 128f;
        int scale = GameManager.GetGUIScale();
        if (scale == 2)
        {
            size *= 2;
        }
        else if (scale == 4)
        {
            size *= 4;
        }

        GUIStyle heroIconStyleCustom = new GUIStyle();
        heroIconStyleCustom.normal.background = frame;
        heroIconStyleCustom.hover.background = classOn;
        heroIconStyleCustom.onHover.background = classOn;

        Rect backgroundRect = new Rect(0, 0, Screen.width, Screen.height);
        GUI.Box(backgroundRect, string.Empty, "window");

        GameManager.GUILayoutFullCenter();

        GUILayout.BeginVertical();

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("Choose a deck to load");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.Space(10 * scale);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        GUILayout.BeginVertical();
        heroIconStyleCustom.normal.background = heroIcons[curHeroForSlot];
        GUILayout.Label(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size));
        GUILayout.Space(-size);

        heroIconStyleCustom.normal.background = frame;
        if (GUILayout.Button(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size)))
        {
            GameManager.PressedGUIButton();
            CoroutineManager.Start(LoadSavedDeck(curHeroForSlot, 1));
            isShowingLoadSlot = false;
        }
        GUILayout.Label("Slot 1");
        GUILayout.EndVertical();

        GUILayout.Space(20 * scale);
        GUILayout.BeginVertical();
        heroIconStyleCustom.normal.background = altHeroIcons[curHeroForSlot];
        GUILayout.Label(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size));
        GUILayout.Space(-size);

        heroIconStyleCustom.normal.background = frame;
        if (GUILayout.Button(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size)))
        {
            GameManager.PressedGUIButton();
            CoroutineManager.Start(LoadSavedDeck(curHeroForSlot, 2));
            isShowingLoadSlot = false;
        }
        GUILayout.Label("Slot 2");
        GUILayout.EndVertical();

        // Slot 3 appears only when the hero's bucket holds at least three deck strings.
        if (savedDecks[curHeroForSlot].Count > 2)
        {
            GUILayout.Space(20 * scale);

            GUILayout.BeginVertical();
            heroIconStyleCustom.normal.background = altHeroIcons[curHeroForSlot];
            GUILayout.Label(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size));
            GUILayout.Space(-size);

            heroIconStyleCustom.normal.background = frame;
            if (GUILayout.Button(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size)))
            {
                GameManager.PressedGUIButton();
                CoroutineManager.Start(LoadSavedDeck(curHeroForSlot, 3));
                isShowingLoadSlot = false;
            }
            GUILayout.Label("Slot 3");
            GUILayout.EndVertical();
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.Space(10 * scale);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        if (GUILayout.Button(ScriptLocalization.Cancel))
        {
            GameManager.PressedGUIButton();
            isShowingLoadSlot = false;
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.EndVertical();

        GameManager.GUILayoutFullCenterEnd();
    }

    /// <summary>
    /// Slot chooser for saving. Slot 1 always saves. Slots 2 and 3 save when the hero already has
    /// that many decks, and otherwise ask to unlock the slot for crystals. The player's crystal and
    /// gold totals are drawn on top.
    /// </summary>
    private void DrawSaveSlotScreen()
    {
        float size = 128f;
        int scale = GameManager.GetGUIScale();
        if (scale == 2)
        {
            size *= 2;
        }
        else if (scale == 4)
        {
            size *= 4;
        }

        GUIStyle heroIconStyleCustom = new GUIStyle();
        heroIconStyleCustom.normal.background = frame;
        heroIconStyleCustom.hover.background = classOn;
        heroIconStyleCustom.onHover.background = classOn;

        Rect backgroundRect = new Rect(0, 0, Screen.width, Screen.height);
        GUI.Box(backgroundRect, string.Empty, "window");

        GameManager.GUILayoutFullCenter();

        GUILayout.BeginVertical();

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("Choose a save slot for this deck");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.Space(10 * scale);

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        GUILayout.BeginVertical();
        
        heroIconStyleCustom.normal.background = heroIcons[curHeroForSlot];
        GUILayout.Label(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size));
        GUILayout.Space(-size);

        heroIconStyleCustom.normal.background = frame;
        if (GUILayout.Button(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size)))
        {
            GameManager.PressedGUIButton();
            // Slot 1 saves directly, with no unlock check.
            GameManager.SetPlayerDeck(deckCards.GetCards(), 1, gameObject);
            isShowingSaveSlot = false;
        }

        GUILayout.Label("Slot 1");
        GUILayout.EndVertical();

        GUILayout.Space(20 * scale);

        GUILayout.BeginVertical();

        heroIconStyleCustom.normal.background = altHeroIcons[curHeroForSlot];
        GUILayout.Label(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size));
        GUILayout.Space(-size);

        heroIconStyleCustom.normal.background = frame;
        if (GUILayout.Button(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size)))
        {
            GameManager.PressedGUIButton();
            // With a second deck present, slot 2 saves. Otherwise the prompt routes acceptance
            // through OnConfirmPurchase with slot 2, and cancel through OnOK.
            if (savedDecks[curHeroForSlot].Count > 1)
            {
                GameManager.SetPlayerDeck(deckCards.GetCards(), 2, gameObject);
                isShowingSaveSlot = false;
            }
            else
            {
                confirmPurchaseSlot = 2;
                HeaderMenu.ShowMessageOKCancel("Unlock this slot for 25 Shadow Crystals?", OnConfirmPurchase, OnOK);
            }
        }

        // A locked slot shows its price instead of its name, with a crystal icon next to the text.
        if (savedDecks[curHeroForSlot].Count > 1)
        {
            GUILayout.Label("Slot 2");
        }
        else
        {
            GUILayout.Label("25   ");
            // A zero-size rect gives the current layout position. The icon is placed 74 × scale to
            // the right and 29 × scale above it, and is drawn only at scales 1, 2 and 4, which
            // have matching textures.
            Rect shadowCrystalIconPos = GUILayoutUtility.GetRect(0, 0);
            shadowCrystalIconPos.x += 74 * scale;
            shadowCrystalIconPos.y -= 29 * scale;
            shadowCrystalIconPos.width = 16 * scale;
            shadowCrystalIconPos.height = 16 * scale;

            if (scale == 1)
            {
                GUI.DrawTexture(shadowCrystalIconPos, shadowCrystalTexture16);
            }
            else if (scale == 2)
            {
                GUI.DrawTexture(shadowCrystalIconPos, shadowCrystalTexture32);
            }
            else if (scale == 4)
            {
                GUI.DrawTexture(shadowCrystalIconPos, shadowCrystalTexture64);
            }
        }
        GUILayout.EndVertical();

        // The slot 3 column appears only once slot 2 exists, so slots unlock in order.
        if (savedDecks[curHeroForSlot].Count > 1)
        {
            GUILayout.Space(20 * scale);

            GUILayout.BeginVertical();

            heroIconStyleCustom.normal.background = altHeroIcons[curHeroForSlot];
            GUILayout.Label(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size));
            GUILayout.Space(-size);

            heroIconStyleCustom.normal.background = frame;
            if (GUILayout.Button(string.Empty, heroIconStyleCustom, GUILayout.Width(size), GUILayout.Height(size)))
            {
                // The sound and the save happen only when a third deck exists. Otherwise the
                // 50-crystal unlock prompt is shown.
                if (savedDecks[curHeroForSlot].Count > 2)
                {
                    GameManager.PressedGUIButton();
                    GameManager.SetPlayerDeck(deckCards.GetCards(), 3, gameObject);
                    isShowingSaveSlot = false;
                }
                else
                {
                    confirmPurchaseSlot = 3;
                    HeaderMenu.ShowMessageOKCancel("Unlock this slot for 50 Shadow Crystals?", OnConfirmPurchase, OnOK);
                }
            }

            if (savedDecks[curHeroForSlot].Count > 2)
            {
                GUILayout.Label("Slot 3");
            }
            else
            {
                GUILayout.Label("50   ");
                Rect shadowCrystalIconPos = GUILayoutUtility.GetRect(0, 0);
                shadowCrystalIconPos.x += 74 * scale;
                shadowCrystalIconPos.y -= 29 * scale;
                shadowCrystalIconPos.width = 16 * scale;
                shadowCrystalIconPos.height = 16 * scale;

                if (scale == 1)
                {
                    GUI.DrawTexture(shadowCrystalIconPos, shadowCrystalTexture16);
                }
                else if (scale == 2)
                {
                    GUI.DrawTexture(shadowCrystalIconPos, shadowCrystalTexture32);
                }
                else if (scale == 4)
                {
                    GUI.DrawTexture(shadowCrystalIconPos, shadowCrystalTexture64);
                }
            }
            GUILayout.EndVertical();
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.Space(10 * scale);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();

        if (GUILayout.Button(ScriptLocalization.Cancel))
        {
            GameManager.PressedGUIButton();
            isShowingSaveSlot = false;
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();

        GUILayout.EndVertical();

        GameManager.GUILayoutFullCenterEnd();

        DrawPlayerShadowCrystals();
    }

    /// <summary>
    /// Sets the flag for the Merchant scene, then loads that scene.
    /// </summary>
    public void MerchantLinkOK()
    {
        GameManager.forceBuyCrystals = true;
        GameManager.LoadScene("Merchant");
    }

    public void MerchantLinkCancel()
    {

    }

    /// <summary>
    /// Top bar showing the crystal total with an icon sized to the scale, then the gold total. A
    /// hint is shown below 50 crystals and a different one below 100. An invisible button over the
    /// right half of the top strip offers a trip to the Merchant.
    /// </summary>
    private void DrawPlayerShadowCrystals()
    {
        GameManager.GetGUISkin();

        int scale = GameManager.GetGUIScale();

        // Word wrap is turned off so the totals stay on one line. It is restored at the end
        // because the skin is shared.
        bool originalWordWrap = GUI.skin.label.wordWrap;
        GUI.skin.label.wordWrap = false;

        GUILayout.BeginArea(GameManager.GetScreenRect());

        GUILayout.Space(2 * scale);
        GUILayout.BeginHorizontal();

        GUILayout.FlexibleSpace();
        // Under 50 crystals shows "Get more crystals!", from 50 to 99 shows "Earn free crystals!",
        // and 100 or more shows no hint.
        if (GameManager.GetPlayerShadowCrystals() < 50)
        {
            GUILayout.Label("Get more crystals!");
            GUILayout.Space(10 * scale);
        }
        else if (GameManager.GetPlayerShadowCrystals() < 100)
        {
            GUILayout.Label("Earn free crystals!");
            GUILayout.Space(10 * scale);
        }

        GUILayout.Label(string.Empty + GameManager.GetPlayerShadowCrystals());

        if (scale == 1)
        {
            GUILayout.Label(shadowCrystalTexture16, GUILayout.Width(16 * scale), GUILayout.Height(16 * scale));
        }
        else if (scale == 2)
        {
            GUILayout.Label(shadowCrystalTexture32, GUILayout.Width(16 * scale), GUILayout.Height(16 * scale));
        }
        else if (scale == 4)
        {
            GUILayout.Label(shadowCrystalTexture64, GUILayout.Width(16 * scale), GUILayout.Height(16 * scale));
        }

        GUILayout.Space(10 * scale);

        GUILayout.Label(string.Empty + GameManager.GetPlayerMoney());
        GUILayout.Label(goldTexture, GUILayout.Width(16 * scale), GUILayout.Height(16 * scale));

        GUILayout.EndHorizontal();
        GUILayout.EndArea();

        GUI.skin.label.wordWrap = originalWordWrap;
        GameManager.GetNewGUISkin();

        // Uses the "blank" style, so the whole right half of the top 40 × scale strip is clickable
        // without drawing anything.
        if (GUI.Button(new Rect(Screen.width / 2, 0, Screen.width / 2, 40 * scale), string.Empty, "blank"))
        {
            HeaderMenu.ShowMessageOKCancel("Visit the Merchant to get more crystals?", MerchantLinkOK, MerchantLinkCancel);
        }
    }

    /// <summary>
    /// Loads a saved deck from a hero's bucket and slot into the builder. The hero is found in the
    /// library, with fallbacks to related numbers. The remaining cards are moved over one copy each
    /// and skipped when missing, and the deck is then set active only if nothing was missing.
    /// </summary>
    IEnumerator LoadSavedDeck(int hero, int slot)
    {
        HeaderMenu.loadingCountdown = 2.0f;
        yield return null;

        // Clears the deck and shows all cards, including unusable ones, so the hero and every
        // saved card can be found in libraryCards.
        ResetLibrary(false);

        // With an empty deck, CheckCard marks only heroes usable, but with hideUnusable false
        // every card is still listed, so Quantity can find it.
        hideUnusable = false;
        RebuildLibrary(false);

        // slot is 1-based, so slot 1 reads the first string in the hero's bucket.
        string[] newCardsArray = savedDecks[hero][slot - 1].Split(',');

        bool cardNotFound = false;

        // The saved hero is used as is when the library holds it. Otherwise the code reduces it to
        // haveCard and tries haveCard, haveCard + 1000, haveCard + 10200 and haveCard + 11200, in
        // that order.
        int cardNumber = int.Parse(newCardsArray[0]);
        if (libraryCards.Quantity(cardNumber) != 0)
        {
            deckCards.AddCard(cardNumber, true, false, true);
            libraryCards.RemoveCard(cardNumber, false);
        }
        else
        {
            cardNotFound = true;

            // Example: a saved hero of 10207 reduces to 7, so 7, 1007, 10207 and 11207 are tried.
            // This ladder has its own thresholds, separate from ProcessSavedDecks.
            int haveCard = cardNumber;
            if (haveCard > 31300)
            {
                haveCard -= 11300;
            }
            else if (haveCard > 30300)
            {
                haveCard -= 10300;
            }
            else if (haveCard > 21200)
            {
                haveCard -= 1000;
            }
            else if (haveCard > 21000)
            {
                haveCard -= 1000; 
            }
            else if (haveCard > 11200)
            {
                haveCard -= 11200;
            }
            else if (haveCard > 10200)
            {
                haveCard -= 10200;
            }
            else if (haveCard > 1000)
            {
                haveCard -= 1000;
            }

            // Each candidate that is found moves one copy from the library into the deck.
            if (libraryCards.Quantity(haveCard) != 0)
            {
                deckCards.AddCard(haveCard, true, false, true);
                libraryCards.RemoveCard(haveCard, false);
            }
            else
            {
                int foilHaveCard = haveCard + 1000;
                if (libraryCards.Quantity(foilHaveCard) != 0)
                {
                    deckCards.AddCard(foilHaveCard, true, false, true);
                    libraryCards.RemoveCard(foilHaveCard, false);
                }
                else
                {
                    int altHaveCard = haveCard + 10200;
                    if (libraryCards.Quantity(altHaveCard) != 0)
                    {
                        deckCards.AddCard(altHaveCard, true, false, true);
                        libraryCards.RemoveCard(altHaveCard, false);
                    }
                    else
                    {
                        int foilAltHaveCard = altHaveCard + 1000;
                        if (libraryCards.Quantity(foilAltHaveCard) != 0)
                        {
                            deckCards.AddCard(foilAltHaveCard, true, false, true);
                            libraryCards.RemoveCard(foilAltHaveCard, false);
                        }
                        else
                        {
                            // With no hero found, the normal filtered view is restored, both
                            // collections are laid out, and the coroutine ends without changing
                            // the active deck.
                            string displayMsg = "Unable to load this deck. The required hero is not in your library.";

                            HeaderMenu.ShowMessageOK(displayMsg, OnOK);

                            hideUnusable = true;
                            type = TypeSearch.all;
                            RebuildLibrary(false);

                            deckCards.UpdatePositions(0.0f);
                            deckCards.UpdateQuantities();

                            libraryCards.UpdatePositions(0.0f);
                            libraryCards.UpdateQuantities();

                            HeaderMenu.loadingCountdown = 0;

                            yield break;
                        }
                    }
                }
            }
        }

        // Each remaining field is one copy. A copy leaves the library as it is added, so a deck
        // saved with three copies needs three in the library, and any copy not found sets
        // cardNotFound and is skipped.
        for (int i = 1; i < newCardsArray.Length; i++)
        {
            cardNumber = int.Parse(newCardsArray[i]);

            if (libraryCards.Quantity(cardNumber) == 0)
            {
                cardNotFound = true;
                continue;
            }

            deckCards.AddCard(cardNumber, true, false, true);
            libraryCards.RemoveCard(cardNumber, false);
        }

        // Returns to the filtered view with all types shown and lays out both collections after
        // the bulk adds.
        hideUnusable = true;
        type = TypeSearch.all;
        RebuildLibrary(false);

        deckCards.UpdatePositions(0.0f);
        deckCards.UpdateQuantities();

        libraryCards.UpdatePositions(0.0f);
        libraryCards.UpdateQuantities();

        isShowingLoad = false;

        // A deck that loaded with missing cards is left for the player to review, and only a
        // complete load is sent to SetPlayerDeck under the same slot.
        if (cardNotFound)
        {
            string displayMsg = "One or more cards were missing from your library. Please verify your deck and save it again to make it active.";

            HeaderMenu.ShowMessageOK(displayMsg, OnOK);
        }
        else
        {
            GameManager.SetPlayerDeck(deckCards.GetCards(), slot, gameObject, true);
        }

        HeaderMenu.loadingCountdown = 0;
    }

    /// <summary>
    /// Keeps only spaces, underscores, ASCII digits and ASCII letters, dropping every other
    /// character. For example, "Deck #1!" becomes "Deck 1".
    /// </summary>
    public string GetValidString(string stringInput)
    {
        string returnString = string.Empty;
        List<string> validCharacters = new List<string>();

        validCharacters.Add(char.ConvertFromUtf32(32)); // SPACE
        validCharacters.Add(char.ConvertFromUtf32(95)); // UNDERSCORE

        for (int i = 48; i <= 57; i++)
        {
            validCharacters.Add(char.ConvertFromUtf32(i));
        }

        for (int i = 65; i <= 90; i++)
        {
            validCharacters.Add(char.ConvertFromUtf32(i));
        }

        for (int i = 97; i <= 122; i++)
        {
            validCharacters.Add(char.ConvertFromUtf32(i));
        }

        // Each character is tested against the allowed list by its string form, and kept
        // characters are appended in their original order.
        for (int i = 0; i < stringInput.Length; i++)
        {
            if (validCharacters.Contains(stringInput[i].ToString()))
            {
                returnString += stringInput[i];
            }
        }

        return returnString;
    }

    public void OnMouseOver(GameObject card)
    {
        // Hover previews are skipped on iPhone and Android and while a card is being dragged.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || GameManager.isCardDraging)
        {
            return;
        }

        if (blockedInput || isShowingLoad || isShowingLoadSlot || isShowingSaveSlot || showComboxTypeSearch) 
        {
            Popup.Hide();
            return;
        }

        // The popup is hidden while the pointer is over a recorded GUI button, so it does not
        // cover the button.
        if(GameManager.Instance.IsButtonTap(Input.mousePosition))
        {
            Popup.Hide();
            return;
        }

        // Deck cards get their popup at (0, 82, 15), and library cards at (−27, 82, 15).
        if (deckCards.Contains(card))
        {
            Popup.SetPopupLocation(new Vector3(0, 82, 15));
        }
        else
        {
            // Before a hero is chosen, only hero cards in the library get a preview.
            if (deckCards.Count == 0)
            {
                int libraryCardIndex = libraryCards.IndexOf(card);
                int cardNumber = libraryCards.cardNumbers[libraryCardIndex];

                CardNumberInfo cnic = QuasaRelCard.GetCardInfo(cardNumber);
                if (cnic.cardType != CardTypeEnum.Hero)
                {
                    Popup.Hide();
                    return;
                }
            }

            Popup.SetPopupLocation(new Vector3(-27, 82, 15));
        }

        Popup.SetPopup(card.gameObject.GetComponent<BasicCard>().cardNumberAndSet);
    }

    public void OnMouseOut(GameObject card)
    {
        Popup.Hide();
    }

    /// <summary>
    /// Starts a possible drag: it records where the card started and arms Update's drag detection,
    /// unless a slot screen is open, input is blocked, the card is tweening or the filter menu is
    /// open.
    /// </summary>
    public void OnMouseDown(GameObject card)
    {
        if (isShowingLoad || isShowingLoadSlot || isShowingSaveSlot)
        {
            return;
        }

        GameManager.isCardDraging = false;
        // firstPosition is set only here. OnMouseUp compares against it, and a rejected add tweens
        // the card back to it.
        if (!blockedInput && !sTween.IsMoving(card) && !showComboxTypeSearch)
        {
            firstPosition = card.transform.localPosition;

            onPress = true;
            onPressTime = 0.0f;
            dragCardTran = card.transform;

            Popup.Hide();
        }

        isDrugged = false;
    }

    /// <summary>
    /// Handles a release in three ways: a tap with nothing inspected lifts the card for inspection,
    /// a tap on the inspected card puts it back, and a drag either adds, removes or snaps back
    /// depending on where it ended.
    /// </summary>
    public void OnMouseUp(GameObject card)
    {
        if (isShowingLoad || isShowingLoadSlot || isShowingSaveSlot)
        {
            return;
        }

        BasicCard basicCard = card.GetComponent<BasicCard>();
        CardNumberInfo cnic = new CardNumberInfo(basicCard.cardNumberAndSet);

        onPress = false;
        GameManager.isCardDraging = false;

        if (!blockedInput)
        {
            lastPosition = card.transform.localPosition;

            // It counts as a drag only when both x and z differ from the press position. For
            // example, (10, 0, −50) to (10, 0, −30) keeps x equal, so it is a tap.
            if (lastPosition.x == firstPosition.x || lastPosition.z == firstPosition.z)
            {
                isDrugged = false;
            }
            else
            {
                isDrugged = true;
            }
        }

        int number = card.gameObject.GetComponent<BasicCard>().cardNumberAndSet;

        // Lifting a card parents it to the camera, tweens it to the show position and turns
        // dragging off on every card until it is put back.
        if (!blockedInput && !isDrugged)
        {
            if (!sTween.IsMoving(card))
            {
                firstPosition = card.transform.localPosition;
                card.transform.parent = Camera.main.transform;
                sTween.moveTo(card, 0.2f, 0, CameraControl.GetShowCardPos());

                blockedInput = true;
                clickedLastCard = card;
                card.GetComponent<UIDragCard>().enabled = false;

                DisableDragging();

                // Location cards are turned to show them properly, and their quantity badge is
                // hidden by passing 0 with displayOneQty.
                if (cnic.cardType == CardTypeEnum.Location)
                {
                    sTween.rotateTo(card, 0.2f, 0, new Vector3(0, 270, 90));
                    DrawNumberOfCard(card, 0, true);
                }
            }
        }
        else if (blockedInput && (clickedLastCard == card))
        {
            // Putting a card back returns it to the parent of the collection that holds it,
            // restores a location card's badge from that collection's quantity, lays out both
            // collections and turns dragging on again.
            if (!sTween.IsMoving(card))
            {
                if (deckCards.Contains(card))
                {
                    card.transform.parent = DeckTransform;
                    if (cnic.cardType == CardTypeEnum.Location)
                    {
                        DrawNumberOfCard(card, deckCards.Quantity(number), false);
                    }
                }
                else
                {
                    card.transform.parent = LibraryTransform;
                    if (cnic.cardType == CardTypeEnum.Location)
                    {
                        DrawNumberOfCard(card, libraryCards.Quantity(number), false);
                    }
                }

                clickedLastCard = null;
                blockedInput = false;

                deckCards.UpdatePositions(0.2f);
                libraryCards.UpdatePositions(0.2f);

                sTween.rotateTo(card, 0.2f, 0, new Vector3(0, 0, 0));

                EnableDragging();
            }
        }
        else if (!blockedInput && isDrugged)
        {
            //Add to deck
            if (lastPosition.z > -90 && lastPosition.z < -20)
            {
                // A drop with z between −90 and −20 counts as the deck area. It adds the card only
                // if it came from the library and CheckCard allows it, and otherwise everything
                // snaps back.
                if (libraryCards.Contains(card) && CheckCard(number) == 1)
                {
                    AddCardToDeck(number);
                }
                else
                {
                    deckCards.UpdatePositions(0.2f);
                    libraryCards.UpdatePositions(0.2f);
                }
            }
            else if (deckCards.Contains(card))
            {
                // A deck card dropped outside that area is removed from the deck. Anything else
                // snaps back through the layout refresh.
                RemoveCardFromDeck(number, true, false);
            }
            else
            {
                deckCards.UpdatePositions(0.2f);
                libraryCards.UpdatePositions(0.2f);
            }

            sTween.rotateTo(card, 0.2f, 0, new Vector3(0, 0, 0));
        }

        isDrugged = false;
    }

    /// <summary>
    /// Returns 1 when the card can be added now, and 0 when it cannot. In Normal and AI modes the
    /// last step passes through whatever QuasaRelCard.CheckCard returns for the hero, and
    /// RebuildLibrary leaves out cards returning −1.
    /// </summary>
    int CheckCard(int cardNumberAndSet)
    {
        CardNumberInfo cnic = QuasaRelCard.GetCardInfo(cardNumberAndSet);

        // Before a hero is chosen, only heroes can be added.
        if (deckCards.Count == 0)
        {
            if (cnic.cardType == CardTypeEnum.Hero)
            {
                return 1;
            }
            return 0;
        }

        // Once a hero is in the deck, another hero is addable only while unusable cards are shown,
        // which is the view in which a hero swap can be made.
        if (cnic.cardType == CardTypeEnum.Hero)
        {
            if (hideUnusable)
            {
                return 0;
            }
            return 1;
        }

        // Do not allow if 4 of the same card is already.
        int count4 = deckCards.NormalizedCount(cardNumberAndSet);
        // NormalizedCount groups related numbers, so the four-copy cap counts them together.
        if (count4 >= 4)
        {
            return 0;
        }

        if (!QuasaRelCard.filterCards(cnic.cardNumber, cnic.cardSet, type))
        {
            return 0;
        }

        // Meltdown allows any card that passes the cap and the type filter. The other modes also
        // need the hero at cardNumbers[0] to accept the card.
        if(GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.meltdown)
        {
            return 1;
        }
        else
        {
            return QuasaRelCard.CheckCard(deckCards.cardNumbers[0], cardNumberAndSet);
        }
    }

    /// <summary>
    /// Each frame: detects a drag starting, clears a stale inspect lock, pings the lobby in
    /// meltdown, and updates every card object.
    /// </summary>
    void Update()
    {
        if (onPress)
        {
            onPressTime += Time.deltaTime;

            // A drag starts once the press has lasted over 0.01 s and the card has moved at least
            // 2 units. The card is then tweened topY units against the camera's forward axis: with
            // forward (0, 0, 1) and topY 2 it moves by (0, 0, −2).
            if (
                onPressTime > 0.01f &&
                dragCardTran != null && Vector3.Distance(dragCardTran.localPosition, firstPosition) >= 2
            )
            {
                onPress = false;

                GameManager.isCardDraging = true;
                GameManager.cardDragingObj = dragCardTran.gameObject;

                Vector3 cameraForward = Camera.main.transform.forward;
                sTween.moveBy(GameManager.cardDragingObj, 0.5f, 0,
                    (-cameraForward).x * topY,
                        (-cameraForward).y * topY,
                            (-cameraForward).z * topY
                    );
            }
        }

        // If the inspected card has been destroyed, input is unblocked, so the screen cannot stay
        // locked.
        if (blockedInput)
        {
            if (clickedLastCard == null || clickedLastCard.gameObject == null)
            {
                blockedInput = false;
                clickedLastCard = null;
            }
        }

        // While a meltdown match id is set, the lobby is pinged once more than 30 seconds have
        // passed since the last ping.
        if (GameManager.deckBuilderType == GameManager.DeckBuilderTypeEnum.meltdown && started)
        {
            double elapsed = (System.DateTime.Now - lastPingTime).TotalSeconds;
            if (GameManager.mid != 0 && elapsed > 30)
            {
                GameManager.LobbyPing();
                lastPingTime = System.DateTime.Now;
            }
        }

        // Card objects are updated from here, by index, for both collections.
        for(int i = 0; i < deckCards.Count; i++)
        {
            deckCards.cardObjs[i].Update();
        }

        for (int i = 0; i < libraryCards.Count; i++)
        {
            libraryCards.cardObjs[i].Update();
        }
    }

    /// <summary>
    /// Turns off UIDragCard on every card object that still has a GameObject, so nothing can be
    /// dragged while a card is inspected.
    /// </summary>
    void DisableDragging()
    {
        for (int i = 0; i < deckCards.Count; i++)
        {
            if (deckCards.cardObjs[i].gameObject != null)
            {
                deckCards.cardObjs[i].gameObject.GetComponent<UIDragCard>().enabled = false;
            }
        }

        for (int i = 0; i < libraryCards.Count; i++)
        {
            if (libraryCards.cardObjs[i].gameObject != null)
            {
                libraryCards.cardObjs[i].gameObject.GetComponent<UIDragCard>().enabled = false;
            }
        }
    }

    /// <summary>
    /// The reverse of DisableDragging, called when the inspected card is put back.
    /// </summary>
    void EnableDragging()
    {
        for (int i = 0; i < deckCards.Count; i++)
        {
            if (deckCards.cardObjs[i].gameObject != null)
            {
                deckCards.cardObjs[i].gameObject.GetComponent<UIDragCard>().enabled = true;
            }
        }

        for (int i = 0; i < libraryCards.Count; i++)
        {
            if (libraryCards.cardObjs[i].gameObject != null)
            {
                libraryCards.cardObjs[i].gameObject.GetComponent<UIDragCard>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Sums each entry's quantity and skips numbers at or above 510000. For example, the hero (×1),
    /// a card (×3) and 510005 (×1) give 4.
    /// </summary>
    int GetDeckCount()
    {
        int retVal = 0;

        for (int i = 0; i < deckCards.Count; i++)
        {
            if (deckCards.cardNumbers[i] >= 510000)
            {
                continue;
            }

            retVal += deckCards.cardObjs[i].quantity;
        }

        return retVal;
    }

    /// <summary>
    /// Builds the deck string and submits it: to a tournament when tid is set, otherwise by
    /// creating a meltdown game when there is no match id, or by sending a draft deck to the
    /// existing match.
    /// </summary>
    IEnumerator StartJoinGame()
    {
        // The hero is written once, then every other entry is repeated by its quantity. For
        // example, hero 1005 and card 40 ×2 give "1005,40,40".
        string deckString = (string.Empty + deckCards.cardNumbers[0]);

        for (int i = 1; i < deckCards.Count; i++)
        {
            for (int k = 0; k < deckCards.cardObjs[i].quantity; k++)
            {
                deckString += ("," + deckCards.cardNumbers[i]);
            }
        }

        // In tournament mode the player's index in the tournament's player list is sent along with
        // the deck.
        if (GameManager.tid > 0)
        {
            Debug.Log(GameManager.tid);
            Debug.Log("StartJoinGame meltdown");
            yield return GetTourInfo();
            // The second line of the response lists players separated by '#', each starting with
            // an id before ':'. The index of the entry matching this player's id is used, and it
            // stays 0 when no entry matches.
            string[] tourInfo = serverResult.Split('\n');
            string[] playerInfo = tourInfo[1].Split('#');
            int ownIndex = 0;
            for (int i = 0; i < playerInfo.Length; i++)
            {
                string[] player = playerInfo[i].Split(':');
                if (player[0] == GameManager.Instance.playerId)
                {
                    ownIndex = i;
                    break;
                }
            }

            GameManager.ChooseTourDeck((int)GameManager.tid, ownIndex, deckString);
        }
        else
        {
            // With no match id a new meltdown game is created. Otherwise the match is checked
            // first.
            if (GameManager.mid == 0)
            {
                GameManager.LobbyCreateMeltdownGame(deckString);
            }
            else
            {
                yield return GameManager.Instance.CheckExistGame(GameManager.mid);

                HeaderMenu.DisplayServerMessage(false);
                // After the check, the draft deck is sent only when the next scene is not the
                // Lobby.
                if (GameManager.nextSceneName != "Lobby")
                {
                    GameManager.LobbySendDraftDeck(GameManager.mid, deckString);
                }
            }
        }
    }

    /// <summary>
    /// Posts a game_mode request for the current match id to lobby.php and waits for it to finish.
    /// </summary>
    public IEnumerator GetGameMode()
    {
        // The form is newline-separated key=value lines.
        string formData = "a=game_mode\n" +
                "game_id=" + GameManager.mid + "\n";

        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost("lobby.php", formData, true, result);
    }

    /// <summary>
    /// Posts get_tour_info for the current tournament id to tournament.php and stores the response
    /// in serverResult, which StartJoinGame then parses.
    /// </summary>
    public IEnumerator GetTourInfo()
    {
        string formData = string.Empty;
        formData += "a=get_tour_info\n" +
                "tour_id=" + GameManager.tid;

        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost("tournament.php", formData, true, result);

        serverResult = result.response;
    }
    /// <summary>
    /// Posts the three pack values joined by '#' to iap.php and stores the response in
    /// serverResult, which _Start splits into the meltdown card pool.
    /// </summary>
    public IEnumerator GetRandom4Packs()
    {
        string formData = string.Empty;
        formData += "random4packs=" + GameManager.sfPacks + "#" + GameManager.dpPacks + "#" + GameManager.cotcPacks + "\n";

        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost("iap.php", formData, true, result);

        serverResult = result.response;
        Debug.Log(serverResult);
    }
}
