/*
 * Runs a card-drafting screen where the player builds a deck from server-supplied packs, then
 * submits it for a meltdown game or hands control to a tournament draft component. On start it
 * fetches the game mode and the packs. It flattens the packs into a sorted library of distinct
 * card values with parallel copy counts, then lays the library out as ten-card pages and the deck
 * as a fanned row. Mouse handlers and IMGUI buttons move values between library and deck through
 * AddCardToDeck and RemoveCardFromDeck, which both redraw the two views, while CheckCard decides
 * what may be added. In meltdown mode a 300-second clock starts when setup ends and, on expiry,
 * auto-submits or leaves; in tournament draft mode GUI and mouse input are forwarded to
 * TournamentDraftMode.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class DraftMode : MonoBehaviour
{
    #region Parameters
    /// <summary>
    /// Serves as the library page size (two rows of five) and, elsewhere, as the decimal base for
    /// digit rendering, the multiplier of sorting keys and the red threshold of the timer, so
    /// changing it alters all of these together.
    /// </summary>
    private const int MAX_CARD_PER_PAGE = 10;

    /// <summary>
    /// Cached component behind Instance; filled lazily on first access.
    /// </summary>
    private static DraftMode _instance;
    /// <summary>
    /// The card last zoomed toward the camera by a click; the ADD and REMOVE buttons in
    /// DrawDeckButtons act on this object's card value.
    /// </summary>
    private GameObject clickedLastCard;
    /// <summary>
    /// Zero-based library page shown by DrawCards; AddCardToDeck and the load panel clamp it to
    /// maxPage after removing entries.
    /// </summary>
    private int currentPage= 0;
    /// <summary>
    /// Last valid page index as computed by MaxPage; never negative.
    /// </summary>
    private int maxPage= 0;
    /// <summary>
    /// Index of the highlighted deck card in both deck and deckCards; ScrollDeck indexes deckCards
    /// with it, so it must stay within range whenever the deck is non-empty.
    /// </summary>
    private int currentDeck= 0;
    /// <summary>
    /// True while a card is zoomed, a message is open or the load panel is cancelled back; page
    /// buttons, main buttons and clicks on other cards are ignored while it is set.
    /// </summary>
    private bool blockedInput= false;
    /// <summary>
    /// Set in OnMouseUp when the released card ended at a new x and a new z, marking the release as
    /// a drag-and-drop rather than a click.
    /// </summary>
    private bool isDrugged= false;

    private bool initialized = false;

    /// <summary>
    /// Card pressed in OnMouseDown; Update compares its position with firstPosition to detect the
    /// start of a drag.
    /// </summary>
    public Transform dragCardTran;
    public bool onPress = false;
    public float onPressTime = 0;

    /// <summary>
    /// Empty object that follows the highlighted deck card; replaced by a new object in _Start and
    /// on every SetDeck call.
    /// </summary>
    GameObject selectEffect;
    /// <summary>
    /// When true, OnGUI draws the saved-deck hero picker instead of the normal buttons.
    /// </summary>
    private bool isShowingLoad = false;
    /// <summary>
    /// OnGUI reads entries 1 to 20, one per hero slot in the load panel, so the array needs at
    /// least 21 elements.
    /// </summary>
    public Texture2D[] heroIcons;
    public Texture2D[] extraDeckIcons;
    public Texture2D classOn;


    /// <summary>
    /// Library card objects on the current page; DrawCards hands them back to
    /// BasicCardObjectFactory before drawing the next page.
    /// </summary>
    private List<GameObject> cards = new List<GameObject>();
    /// <summary>
    /// Deck card objects, created by DrawDeck in the same order as deck so the two lists share
    /// indices.
    /// </summary>
    private List<GameObject> deckCards = new List<GameObject>();
    /// <summary>
    /// Distinct card values available to add, sorted by BuildLibrary; parallel to numCards.
    /// </summary>
    private List<int> library = new List<int>();
    /// <summary>
    /// numCards[i] is how many copies of library[i] remain; every add or remove must change both
    /// lists at the same index.
    /// </summary>
    private List<int> numCards = new List<int>();
    /// <summary>
    /// Card values in the deck; DrawDeck keeps it sorted by the same key as the library.
    /// </summary>
    private List<int> deck = new List<int>();
    /// <summary>
    /// Where the card was when the mouse was released; OnMouseUp tests its z against the deck drop
    /// zone.
    /// </summary>
    private Vector3 lastPosition = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// Where the card was when pressed or zoomed; cards tween back here when put back.
    /// </summary>
    private Vector3 firstPosition = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// When true, only cards CheckCard accepts are counted and drawn; ReDrawCards sets it for every
    /// filter except "all".
    /// </summary>
    private bool hideUnusable = false;
    /// <summary>
    /// Card values of each pack as received; ClearDeck rebuilds the library from these.
    /// </summary>
    private List<List<int>> packs;
    private List<string> packString;

    /// <summary>
    /// Current type filter, passed to QuasaRelCard.filterCards by CheckCard.
    /// </summary>
    private TypeSearch type = TypeSearch.all;
    private bool showComboxTypeSearch = false;
    /// <summary>
    /// Last card value of each pack, used as hero candidates when a meltdown tournament deck is
    /// auto-submitted with no hero chosen.
    /// </summary>
    private List<int> heroesNumber = new List<int>();
    /// <summary>
    /// Mode text from the server; the code only tests it for "draft" and "meltdown" with Contains
    /// or StartsWith.
    /// </summary>
    private string _mode = string.Empty;
    public string mode
    {
        get { return _mode; }
        set { _mode = value; }
    }
    public TournamentDraftMode tournamentDraft;
    //Reuse component Tournament

    private DateTime startTime;
    private DateTime lastPingTime;
    private bool started;
    private string strTypeSearch = "all";

    /// <summary>
    /// Response text of the last GetGameMode, GetTourInfo or GetRandom4Packs call; callers read it
    /// right after yielding on one of those coroutines.
    /// </summary>
    public string serverResult = string.Empty;
    /// <summary>
    /// Seconds left before the single TournamentUpdate call made in tournament draft mode.
    /// </summary>
    private float checkTime = 5f;

    public static string pw = string.Empty;
    /// <summary>
    /// Length in seconds of the meltdown deck-building window measured from startTime.
    /// </summary>
    private static int MELTDOWN_TIME_LIMIT = 300;

    private int guiScale = 1;
    #endregion

    public static DraftMode Instance
    {
        get
        {
            // On first access, finds the scene object named "DraftMode", takes its DraftMode
            // component and runs Init; later accesses return the cached component.
            if (DraftMode._instance == null)
            {
                GameObject go = GameObject.Find("DraftMode");
                if (go == null)
                {
                    Debug.LogError("DraftMode object not found!");
                }
                DraftMode._instance = go.GetComponent<DraftMode>();
                DraftMode._instance.Init();
            }

            return DraftMode._instance;
        }
    }

    public void Awake()
    {
        // Goes through Instance so Init runs once however the singleton is first reached; the
        // initialized flag makes repeated calls do nothing.
        DraftMode.Instance.Init();
    }

    private void Init()
    {
        if (initialized) return;
        initialized = true;
        Debug.Log("DraftMode Init()");
    }

    public void Start()
    {
        // Setup needs network round trips, so it runs as a coroutine through CoroutineManager.
        CoroutineManager.Start(_Start());
    }

    private IEnumerator _Start()
    {
        // These clocks only cover loading; startTime is set again once setup finishes.
        startTime = DateTime.Now;
        lastPingTime = DateTime.Now;
        checkTime = 5;

        HeaderMenu header = HeaderMenu.Instance;
        AudioManager am = AudioManager.Instance;
        am.ClearPlayList();
        am.AddSongToPlayList("Menu2");
        am.AddSongToPlayList("MenuTheme");
        am.Play();
        // Created before any DrawDeck call because DrawSelectEffect dereferences it.
        selectEffect = new GameObject("CyanStatus (disabled)");

        header.HideHeader();

        GameManager.screenManagerObject = this.gameObject;
        // A positive tournament id takes the tournament path; otherwise the mode and packs come
        // from the lobby and shop endpoints.
        if (GameManager.tid > 0)
        {
            string formData =
                    "a=game_mode\n" +
                    "tour_id=" + GameManager.tid + "\n";
            NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
            yield return GameManager.Instance.DoPost("tournament.php", formData, true, result);
            mode = result.response;

            Debug.Log("mode = " + mode);

            // Draft tournaments pass the first two lines of the tour info to TournamentDraftMode;
            // from then on OnGUI and the mouse handlers forward to that object.
            if (mode.Contains("draft"))
            {
                Debug.Log("draft__ starting");
                yield return GetTourInfo();
                string[] tourInfo = serverResult.Split('\n');
                string randomPacks = tourInfo[0];
                DraftMode.Instance.tournamentDraft = new TournamentDraftMode(DraftMode.Instance.gameObject, randomPacks, tourInfo[1]);
            }
            else if (mode.Contains("meltdown"))
            {
                // Tour info line one holds one pack group per player, separated by "&&&"; line two
                // holds one player per '#', with the player id before ':'. The group at the same
                // index as this player's entry is theirs.
                yield return GetTourInfo();
                string[] tourInfo = serverResult.Split('\n');
                Debug.LogError(tourInfo[0]);
                string[] resultString = tourInfo[0].Split(new string[] { "&&&" }, StringSplitOptions.None);
                Debug.LogError(resultString[0]);
                string[] userString = tourInfo[1].Split('#');
                Debug.LogError(userString[0]);
                packs = new List<List<int>>();
                packString = new List<string>();
                heroesNumber = new List<int>();
                // Example: if this player is the third entry of line two, resultString[2] is split
                // on '#' into packs and each pack on ',' into card values; int.Parse throws on any
                // non-numeric piece.
                for (int o = 0; o < resultString.Length; o++)
                {
                    string[] userInfo = userString[o].Split(':');
                    if (userInfo[0] == GameManager.Instance.playerId)
                    {
                        string[] packsRange = resultString[o].Split('#');
                        for (int i = 0; i < packsRange.Length; i++)
                        {
                            packString.Add(packsRange[i]);
                            string[] randomCards = packsRange[i].Split(',');
                            List<int> pack = new List<int>();
                            for (int j = 0; j < randomCards.Length; j++)
                            {
                                int cardNumber = int.Parse(randomCards[j]);
                                pack.Add(cardNumber);
                                library.Add(cardNumber);
                            }
                            packs.Add(pack);
                            // The last value of each pack is kept as that pack's hero candidate.
                            heroesNumber.Add(pack[pack.Count - 1]);
                        }
                        break;
                    }
                }
                // Clearing the deck first means CheckCard sees an empty deck, so only hero cards
                // count as usable when the library is built.
                yield return SetDeck(string.Empty);
                // Passing library itself works because BuildLibrary copies its argument into a
                // temporary list before clearing library.
                BuildLibrary(library);
                // Waits one frame before the deck row is drawn.
                yield return null;
                DrawDeck(false);
            }
        }
        else
        {
            // Non-tournament games read their mode from the lobby by game id.
            yield return GetGameMode();
            mode = serverResult;
            Debug.LogError("get mode when tid < 0");
            // Any mode starting with "meltdown" is reduced to exactly "meltdown".
            if (mode.StartsWith("meltdown"))
            {
                mode = "meltdown";
            }

            // The whole response is one pack list: packs separated by '#', card values by ','; the
            // library is cleared before the values are added.
            yield return GetRandom4Packs();
            string[] decksString = serverResult.Split('#');
            packs = new List<List<int>>();
            packString = new List<string>();
            heroesNumber = new List<int>();
            library.Clear();
            for (int i = 0; i < decksString.Length; i++)
            {
                packString.Add(decksString[i]);
                string[] deckCards = decksString[i].Split(',');
                List<int> deck = new List<int>();
                for (int j = 0; j < deckCards.Length; j++)
                {
                    int cardNumber = int.Parse(deckCards[j]);
                    deck.Add(cardNumber);
                    library.Add(cardNumber);
                }
                packs.Add(deck);
                heroesNumber.Add(deck[deck.Count - 1]);
            }
            yield return SetDeck(string.Empty);
            BuildLibrary(library);
            yield return null;
            DrawDeck(false);
        }

        // Set only after the library exists, so the meltdown timer, its display and auto-submit
        // start from here, and startTime is reset so the full 300 seconds remain.
        started = true;
        startTime = DateTime.Now;
    }

    /// <summary>
    /// Posts a=game_mode with the current game id to lobby.php and stores the raw reply in
    /// serverResult.
    /// </summary>
    public IEnumerator GetGameMode()
    {
        string formData =
            "a=game_mode\n" +
            "game_id=" + GameManager.mid + "\n";
        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost(
            "lobby.php",
            formData,
            true,
            result
        );
        serverResult = result.response;
    }

    /// <summary>
    /// Posts a=get_tour_info with the tournament id to tournament.php; the reply is expected as
    /// newline-separated lines, parsed by _Start and StartJoinGame.
    /// </summary>
    public IEnumerator GetTourInfo()
    {
        string formData = string.Empty;
        formData += "a=get_tour_info\n" +
                    "tour_id=" + GameManager.tid;
        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost("tournament.php",
                                                      formData,
                                                      true, result);
        serverResult = result.response;
        Debug.Log("Tour packs: " + serverResult);
    }

    public IEnumerator GetRandom4Packs()
    {
        string formData = string.Empty;
        // The three pack settings are joined with no separator into the single field value.
        formData += "random4packs=" + GameManager.sfPacks + GameManager.dpPacks + GameManager.cotcPacks + "\n";
        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        yield return GameManager.Instance.DoPost(
            "iap.php",
            formData,
            true,
            result
        );
        serverResult = result.response;
        Debug.Log(serverResult);
    }

    /// <summary>
    /// A null or empty string empties the deck; otherwise the comma list is parsed into a new deck,
    /// with int.Parse throwing on bad input. Both paths redraw the deck without recentring the
    /// selection.
    /// </summary>
    public IEnumerator SetDeck(string deckString)
    {
        selectEffect = new GameObject("CyanStatus (disabled)");
        if (string.IsNullOrEmpty(deckString))
        {
            deck.Clear();
            DrawDeck(false);
        }
        else
        {
            string[] deckCards = deckString.Split(',');
            deck = new List<int>();
            for (int i = 0; i < deckCards.Length; i++)
            {
                int cardNumber = int.Parse(deckCards[i]);
                deck.Add(cardNumber);
            }
            yield return null;
            DrawDeck(false);
        }
    }

    public void ResetLibrary()
    {
        // Rebuilds from the player's whole collection, not from the draft packs; the load panel
        // uses it before refilling the deck from a saved list.
        deck.Clear();
        BuildLibrary(GameManager.GetPlayerLibrary());
    }

    /// <summary>
    /// Recomputes maxPage from how many library entries would be shown.
    /// </summary>
    public void MaxPage()
    {
        int num = 0;

        for (int i = 0; i < library.Count; i++)
        {
            // Counts distinct values, not copies, because DrawCards gives each value one slot;
            // when hiding, only entries CheckCard accepts count.
            if (hideUnusable && CheckCard(library[i]) || !hideUnusable)
            {
                num++;
            }
        }

        // Example: 25 entries give 25/10 = 2, so pages 0 to 2; 20 entries give 20/10 - 1 = 1; 0
        // entries give -1, clamped to 0 below.
        if (num % MAX_CARD_PER_PAGE == 0)
        {
            maxPage = num / MAX_CARD_PER_PAGE - 1;
        }
        else
        {
            maxPage = num / MAX_CARD_PER_PAGE;
        }

        if (maxPage < 0)
        {
            maxPage = 0;
        }
    }

    /// <summary>
    /// Sorts the given card values by a derived key with an insertion sort and collapses duplicates
    /// into library plus numCards. It then appends the player's entries of 510000 or more,
    /// recomputes paging and redraws page 0.
    /// </summary>
    public void BuildLibrary(List<int> cards)
    {
        List<int> tempLibrary = new List<int>();
        for (int i = 0; i < cards.Count; i++)
        {
            bool added = false;
            CardNumberInfo stat = QuasaRelCard.GetCardInfo(cards[i]);
            // Key example: card number 12 gives 120, a foil 12 gives 119, and a Prophecies 12
            // gives 10120, which places the whole Prophecies set after the others.
            int identityNumber = stat.cardNumber * MAX_CARD_PER_PAGE;
            if (stat.cardFlag == CardFlag.Foil)
            {
                identityNumber--;
            }
            if (stat.cardSet == CardSet.Prophecies)
            {
                identityNumber += 10000;
            }
            // Prophecies cards numbered 201 or higher drop the +10000. Card 205 gets (205 - 200) *
            // 10 + 2 = 52, or 51 when foil, which sorts it just after non-Prophecies card 5 (key
            // 50).
            if (stat.cardSet == CardSet.Prophecies && stat.cardNumber >= 201)
            {
                identityNumber = (stat.cardNumber - 200) * MAX_CARD_PER_PAGE + 2;
                if (stat.cardFlag == CardFlag.Foil)
                {
                    identityNumber--;
                }
            }
            //Pure number for easier sorting

            for (int j = 0; j < tempLibrary.Count; j++)
            {
                // The key of each already-placed entry is recomputed with the same formula on
                // every comparison.
                CardNumberInfo stat2 = QuasaRelCard.GetCardInfo(tempLibrary[j]);
                int identityNumber2 = stat2.cardNumber * MAX_CARD_PER_PAGE;
                if (stat2.cardFlag == CardFlag.Foil)
                {
                    identityNumber2--;
                }
                if (stat2.cardSet == CardSet.Prophecies)
                {
                    identityNumber2 += 10000;
                }
                if (stat2.cardSet == CardSet.Prophecies && stat2.cardNumber >= 201)
                {
                    identityNumber2 = (stat2.cardNumber - 200) * MAX_CARD_PER_PAGE + 2;
                    if (stat2.cardFlag == CardFlag.Foil)
                    {
                        identityNumber2--;
                    }
                }
                //Pure number for easier sorting

                if (identityNumber2 > identityNumber)
                {
                    tempLibrary.Insert(j, cards[i]);
                    added = true;
                    break;
                }
            }

            if (!added)
            {
                tempLibrary.Add(cards[i]);
            }
        }

        // Collapses the sorted list: each distinct value is added once with its number of
        // occurrences, then every copy is removed, so the loop always ends.
        library.Clear();
        numCards.Clear();
        while (tempLibrary.Count > 0)
        {
            int cardNumberAndSet = tempLibrary[0];
            // Values of 510000 or more are dropped here whatever the input, and re-added below
            // from the player's collection with a count of 1 each, after all other entries.
            if (cardNumberAndSet < 510000)
            {
                library.Add(cardNumberAndSet);
                numCards.Add(tempLibrary.FindAll(delegate(int obj) { return obj == cardNumberAndSet; }).Count);
            }
            tempLibrary.RemoveAll(delegate(int obj) { return obj == cardNumberAndSet; });
        }

        List<int> cardsOfPlayer = GameManager.GetPlayerLibrary();
        for (int i = 0; i < cardsOfPlayer.Count; i++)
        {
            if (cardsOfPlayer[i] >= 510000)
            {
                library.Add(cardsOfPlayer[i]);
                numCards.Add(1);
            }
        }

        // Paging is recomputed before the reset, and the view always returns to page 0.
        MaxPage();
        currentPage = 0;
        DrawCards(currentPage);
    }

    /// <summary>
    /// Rebuilds the ten slots of a library page from the pooled card objects.
    /// </summary>
    private void DrawCards(int indexPage)
    {
        for (int i = 0; i < cards.Count; i++)
        {
            BasicCardObjectFactory.DeleteObject(cards[i]);
        }
        cards.Clear();

        // With no filter, page n starts at entry n*10.
        int iCard = indexPage * MAX_CARD_PER_PAGE;
        int index = iCard;
        // With a filter, the start is found by walking the library and counting only usable
        // entries. For page 1 the walk passes the first ten usable entries together with any
        // unusable ones among them.
        if (hideUnusable)
        {
            index = 0;
            for (int i = 0; i < iCard; )
            {
                if (CheckCard(library[index]))
                {
                    i++;
                }
                index++;
            }
        }

        // Two rows of five slots; each slot scans forward from index for the next entry to show,
        // draws it and moves on. If the library runs out, the remaining slots stay empty.
        for (int k = 1; k <= 2; k++)
        {
            for (int j = 0; j <= 4; j++)
            {
                for (; index < library.Count; index++)
                {
                    bool isUse = false;
                    if (CheckCard(library[index]))
                    {
                        isUse = true;
                    }
                    if (isUse || !hideUnusable)
                    {
                        // At most two objects per value: the second is offset to look like a
                        // stack, and the real copy count is printed on the top one.
                        int count = numCards[index] > 1 ? 2 : 1;
                        for (int i = 0; i < count; i++)
                        {
                            GameObject gameCard = BasicCardObjectFactory.GetObject();
                            BasicCard scriptCard = gameCard.GetComponent<BasicCard>();
                            // Example: row k=1, column j=0, top copy i=0 lands at (80, 1, 10); row
                            // k=2, column j=4 lands at (-80, 1, 60).
                            gameCard.gameObject.transform.position = new Vector3(80f - j * 40 - i * 2, 1 - i * 1, -40 + k * 50 - i * 2);
                            // Only reachable when hideUnusable is false: unusable cards are drawn
                            // but tinted blue-grey on their front, attack and health parts.
                            if (!isUse)
                            {
                                Transform child = gameCard.gameObject.transform.Find("Card Front");
                                if (child)
                                {
                                    child.GetComponent<Renderer>().material.color = new Color(0.3137255f, 0.3137255f, 0.7058824f);
                                }
                                child = gameCard.gameObject.transform.Find("attack");
                                if (child)
                                {
                                    child.GetComponent<Renderer>().material.color = new Color(0.3137255f, 0.3137255f, 0.7058824f);
                                }
                                child = gameCard.gameObject.transform.Find("health");
                                if (child)
                                {
                                    child.GetComponent<Renderer>().material.color = new Color(0.3137255f, 0.3137255f, 0.7058824f);
                                }
                            }
                            scriptCard = gameCard.GetComponent<BasicCard>();
                            scriptCard.SetCard(library[index]);
                            scriptCard.SetManager(this.gameObject);
                            cards.Add(gameCard);

                            if (i == 0 && count > 1)
                            {
                                DrawNumberOfCard(gameCard, numCards[index]);
                            }
                        }
                        // Needed because the break skips the loop's own increment; without it the
                        // next slot would redraw the same entry.
                        index++;
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws a copy count of up to three digits as "HealNumber" objects parented to the card.
    /// </summary>
    public static void DrawNumberOfCard(GameObject card, int number)
    {
        // A count of 0 draws nothing.
        if (number == 0)
        {
            return;
        }
        if (number > 999)
        {
            number = 999;
        }

        Vector3 pos = card.transform.position;
        GameObject numberCard;

        // When a hundreds digit is drawn, the tens digit is forced too, so 105 shows 1, 0, 5
        // rather than 1 and 5.
        bool tramCheck = false;
        if (number >= 100)
        {
            tramCheck = true;
            int tram = number / 100;
            number -= tram * 100;

            pos = card.transform.position;
            pos.x -= 6.0f;
            pos.y += 1;
            pos.z -= 21f;

            numberCard = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"), pos, card.transform.rotation);
            numberCard.transform.parent = card.transform;
            numberCard.transform.localScale = new Vector3(0.5f, 1f, 0.5f);
            QuasaRelCard.SetNumber(numberCard, tram);
        }

        // Example 123: the hundreds step draws 1 and leaves 23, this step draws 2 and leaves 3,
        // and the units step draws 3. A plain 7 skips both steps and draws only the units digit.
        if (number >= MAX_CARD_PER_PAGE || tramCheck)
        {
            int chuc = number / MAX_CARD_PER_PAGE;
            number -= chuc * MAX_CARD_PER_PAGE;

            pos = card.transform.position;
            pos.x -= 10f;
            pos.y += 1;
            pos.z -= 21f;

            numberCard = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"), pos, card.transform.rotation);
            numberCard.transform.parent = card.transform;
            numberCard.transform.localScale = new Vector3(0.5f, 1f, 0.5f);

            QuasaRelCard.SetNumber(numberCard, chuc);
        }

        pos = card.transform.position;
        // Digits sit at x offsets -6, -10 and -14 from the card for hundreds, tens and units.
        int dv = number % MAX_CARD_PER_PAGE;
        pos.x -= 14f;
        pos.y += 1;
        pos.z -= 21f;

        numberCard = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"), pos, card.transform.rotation);
        numberCard.transform.parent = card.transform;
        numberCard.transform.localScale = new Vector3(0.5f, 1f, 0.5f);
        QuasaRelCard.SetNumber(numberCard, dv);
    }

    /// <summary>
    /// Destroys the old deck objects, sorts deck, creates one object per card value in sorted order
    /// and lays them out with ScrollDeck.
    /// </summary>
    private void DrawDeck(bool isDefault)
    {
        for (int i = 0; i < deckCards.Count; i++)
        {
            Destroy(deckCards[i]);
        }
        deckCards.Clear();
        // With an empty deck, the old objects are gone and nothing is drawn; selectEffect keeps
        // its last position.
        if (deck.Count <= 0)
        {
            return;
        }

        Vector3 vec3 = new Vector3(0.0f, 1.0f, -58.0f);
        Vector3 defaultPos = new Vector3(0.0f, 1.0f, -58.0f);
        float scaleX = 1.0f;
        float scaleZ = 1.0f;
        int centerIndex = deck.Count / 2;

        // Recentres the highlight on the middle card, for example index 5 for an 11-card deck.
        if (isDefault)
        {
            currentDeck = centerIndex;
        }

        float distanceX = 6.0f;
        if (deck.Count / 2 * distanceX > 90)
        {
            distanceX = 90f / (deck.Count / 2f);
        }

        // Same insertion sort as BuildLibrary, but Sleeves cards get +510000, which places them
        // after every entry whose key stays below that.
        List<int> tempList = new List<int>();
        for (int i = 0; i < deck.Count; i++)
        {
            bool added = false;
            CardNumberInfo stat = QuasaRelCard.GetCardInfo(deck[i]);
            int identityNumber = stat.cardNumber * MAX_CARD_PER_PAGE;
            if (stat.cardFlag == CardFlag.Foil)
            {
                identityNumber--;
            }
            if (stat.cardSet == CardSet.Prophecies)
            {
                identityNumber += 10000;
            }
            if (stat.cardSet == CardSet.Sleeves)
            {
                identityNumber += 510000;
            }
            if (stat.cardSet == CardSet.Prophecies && stat.cardNumber >= 201)
            {
                identityNumber = (stat.cardNumber - 200) * MAX_CARD_PER_PAGE + 2;
                if (stat.cardFlag == CardFlag.Foil)
                {
                    identityNumber--;
                }
            }

            for (int j = 0; j < tempList.Count; j++)
            {
                CardNumberInfo stat2 = QuasaRelCard.GetCardInfo(tempList[j]);
                int identityNumber2 = stat2.cardNumber * MAX_CARD_PER_PAGE;
                if (stat2.cardFlag == CardFlag.Foil)
                {
                    identityNumber2--;
                }
                if (stat2.cardSet == CardSet.Prophecies)
                {
                    identityNumber2 += 10000;
                }
                if (stat2.cardSet == CardSet.Sleeves)
                {
                    identityNumber2 += 510000;
                }
                if (stat2.cardSet == CardSet.Prophecies && stat2.cardNumber >= 201)
                {
                    identityNumber2 = (stat2.cardNumber - 200) * MAX_CARD_PER_PAGE + 2;
                    if (stat2.cardFlag == CardFlag.Foil)
                    {
                        identityNumber2--;
                    }
                }

                if (identityNumber2 > identityNumber)
                {
                    tempList.Insert(j, deck[i]);
                    added = true;
                    break;
                }
            }

            if (!added)
            {
                tempList.Add(deck[i]);
            }
        }
        // The deck is replaced by the sorted copy so that deck and the deckCards built next share
        // indices, which currentDeck and the IndexOf calls in AddCardToDeck rely on.
        deck = new List<int>(tempList);

        for (int i = 0; i < deck.Count; i++)
        {
            GameObject gameCard = BasicCardObjectFactory.GetObject();
            // Deck cards start with dragging disabled; ScrollDeck enables it only on the
            // highlighted card.
            gameCard.GetComponent<UIDragCard>().enabled = false;

            BasicCard scriptCard = gameCard.GetComponent<BasicCard>();
            gameCard.AddComponent<UIDragCard>();
            gameCard.GetComponent<UIDragCard>().target = gameCard.transform;
            gameCard.GetComponent<UIDragCard>().enabled = false;
            scriptCard.SetCard(deck[i]);
            scriptCard.SetManager(this.gameObject);
            deckCards.Add(gameCard);
        }

        if (deck.Count == 0)
        {
            GameObject gameCard = BasicCardObjectFactory.GetObject();
            gameCard.GetComponent<UIDragCard>().enabled = false;

            BasicCard scriptCard = gameCard.GetComponent<BasicCard>();
            scaleX = 1.2f;
            scaleZ = 1.2f;
            vec3 = defaultPos;

            gameCard.gameObject.transform.localScale = new Vector3(scaleX, 1.0f, scaleZ);
            gameCard.gameObject.transform.position = vec3;
            scriptCard.SetCard(0);
        }
        else
        {
            // Lays out the fan and moves the select effect.
            ScrollDeck();
        }
        DrawSelectEffect();
    }

    /// <summary>
    /// Places deck cards in a row centred at z -58. Cards grow and rise toward the highlighted
    /// index and shrink and sink away from it, so the selection stands out.
    /// </summary>
    private void ScrollDeck()
    {
        Vector3 vec3 = new Vector3(0.0f, 1.0f, -58.0f);
        Vector3 defaultPos = new Vector3(0.0f, 1.0f, -58.0f);
        float scaleX = 1.0f;
        float scaleZ = 1.0f;
        // x = (centerIndex - i) * distanceX, so the first card sits at positive x and later cards
        // move toward negative x.
        int centerIndex = deckCards.Count / 2;

        float distanceX = 6.0f;
        // The spacing shrinks so the row spans at most about ±90. Example: 40 cards give 20 * 6 =
        // 120 > 90, so distanceX = 90 / 20 = 4.5.
        if (deckCards.Count / 2 * distanceX > 90)
        {
            distanceX = 90f / (deckCards.Count / 2f);
        }

        for (int i = 0; i < deckCards.Count; i++)
        {
            if (i < currentDeck)
            {
                // Here currentDeck is at least 1, because i is below it, so the division is
                // defined. Scale rises from 1 at the first card toward 1.2, and height from 1
                // toward 3.
                scaleX = scaleZ = 1f + 0.2f * i / currentDeck;
                vec3 = new Vector3(defaultPos.x + (centerIndex - i) * distanceX, 3.0f - (currentDeck - i) * 2.0f / currentDeck, defaultPos.z);
            }
            else if (i >= currentDeck)
            {
                // deckCards.Count - currentDeck is at least 1 here, since i lies between
                // currentDeck and Count - 1. Example with 10 cards and currentDeck 4: card 9 gets
                // scale 1.2 - 0.2*5/6 ≈ 1.03 and y ≈ 1.33.
                scaleX = scaleZ = 1.2f - 0.2f * (i - currentDeck) / (deckCards.Count - currentDeck);
                vec3 = new Vector3(defaultPos.x + (centerIndex - i) * distanceX, 3.0f - 2.0f * (i - currentDeck) / (deckCards.Count - currentDeck), defaultPos.z);
            }
            // The highlighted card gets an extra 0.5 of height and its two neighbours 0.25, so the
            // peak also shows at the ends of the row.
            if (i == currentDeck - 1)
            {
                vec3.y += 0.25f;
            }
            if (i == currentDeck)
            {
                vec3.y += 0.5f;
            }
            if (i == currentDeck + 1)
            {
                vec3.y += 0.25f;
            }
            deckCards[i].transform.localScale = new Vector3(scaleX, 1.0f, scaleZ);
            deckCards[i].gameObject.transform.position = vec3;
            deckCards[i].GetComponent<UIDragCard>().enabled = false;
        }
        // Only the highlighted deck card can be dragged.
        deckCards[currentDeck].GetComponent<UIDragCard>().enabled = true;
        DrawSelectEffect();
    }

    /// <summary>
    /// Puts the select effect just above the highlighted deck card, or parks it at (300, 300, 300)
    /// when currentDeck is out of range.
    /// </summary>
    private void DrawSelectEffect()
    {
        selectEffect.transform.localScale = new Vector3(1.2f, 1.0f, 1.2f);
        Vector3 pos;
        if (deckCards.Count > currentDeck)
        {
            pos = deckCards[currentDeck].transform.position;
        }
        else
        {
            pos = new Vector3(300f, 300f, 300f);
        }
        pos.y += 0.01f;
        selectEffect.transform.position = pos;
    }

    /// <summary>
    /// Draws the edge arrow strips: the upper half of each side scrolls the deck highlight, the
    /// lower half pages the library.
    /// </summary>
    private void DrawButtons()
    {
        if (blockedInput)
            return;

        if (HeaderMenu.IsShowingMessage())
        {
            return;
        }

        int guiScale = GameManager.GetGUIScale();
        Rect lastPageRect = new Rect(
            0f,
            Screen.height / 2 - 50 * guiScale,
            25 * guiScale,
            360 * guiScale);
        Rect nextPageRect = new Rect(
            Screen.width - 25 * guiScale,
            Screen.height / 2 - 50 * guiScale,
            25 * guiScale,
            360 * guiScale);
        // At these two screen widths the page strips are shortened to end at 320 * guiScale.
        if (Screen.width == 480 || Screen.width == 960)
        {
            lastPageRect.height = 320 * guiScale -
                (Screen.height / 2 - 50 * guiScale);
            nextPageRect.height = lastPageRect.height;
        }
        // Keeps the page strips from running past the bottom of the screen.
        if (lastPageRect.y + lastPageRect.height > Screen.height)
        {
            lastPageRect.height = Screen.height - lastPageRect.y;
            nextPageRect.height = Screen.height - nextPageRect.y;
        }
        Rect lastDeckRect = new Rect(
            0f,
            0f,
            25 * guiScale,
            Screen.height / 2 - 50 * guiScale);
        Rect nextDeckRect = new Rect(
            Screen.width - 25 * guiScale,
            0f,
            25 * guiScale,
            Screen.height / 2 - 50 * guiScale);

        // The condition comes first so that, through short-circuit evaluation, a button is only
        // drawn when the move is possible.
        if (currentDeck > 0 && deckCards.Count > 0 &&
            GUI.Button(lastDeckRect, "<", "button_box_arial"))
        {
            currentDeck--;
            ScrollDeck();
        }

        if (currentDeck < deckCards.Count - 1 &&
            GUI.Button(nextDeckRect, ">", "button_box_arial"))
        {
            currentDeck++;
            ScrollDeck();
        }

        if (currentPage > 0 &&
            GUI.Button(lastPageRect, "<", "button_box_arial")
            && blockedInput == false)
        {
            currentPage--;
            DrawCards(currentPage);
        }

        if (currentPage < maxPage &&
            GUI.Button(nextPageRect, ">", "button_box_arial")
            && blockedInput == false)
        {
            currentPage++;
            DrawCards(currentPage);
        }
    }

    /// <summary>
    /// Draws the ADD/REMOVE button for a zoomed card, then the OK, CLEAR and LEAVE buttons with the
    /// card count, or the hero prompt while the deck is empty.
    /// </summary>
    private void DrawDeckButtons()
    {
        if (HeaderMenu.IsShowingMessage())
        {
            return;
        }

        int guiScale = GameManager.GetGUIScale();

        // The button appears only once the zoom tween has stopped and the card has left its
        // original spot.
        if (blockedInput && clickedLastCard != null &&
            sTween.IsMoving(clickedLastCard) == false &&
            clickedLastCard.transform.position != firstPosition)
        {
            int card = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;

            if (deckCards.Contains(clickedLastCard))
            {
                if (GUI.Button(
                        new Rect((Screen.width - 160 * guiScale) / 2, Screen.height - 50 * guiScale, 160 * guiScale, 46 * guiScale),
                        "REMOVE"))
                {
                    {
                        // The card tweens back before the deck changes; RemoveCardFromDeck then
                        // redraws both views, replacing the card objects.
                        this.clickedLastCard.transform.parent = null;
                        sTween.moveTo(
                            this.clickedLastCard,
                            0.5f,
                            0,
                            firstPosition);
                        if (deckCards.Contains(clickedLastCard))
                        {
                            sTween.scaleTo(this.clickedLastCard, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                            selectEffect.transform.parent = null;
                            sTween.moveTo(
                                this.selectEffect,
                                0.5f,
                                0,
                                firstPosition);
                            sTween.scaleTo(this.selectEffect, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                        }
                    }
                    this.blockedInput = false;
                    RemoveCardFromDeck(card);
                }
            }
            else if (CheckCard(card))
            {
                // ADD is offered only for a library card CheckCard accepts; otherwise no button
                // appears and the card stays zoomed until it is clicked again.
                if (GUI.Button(
                        new Rect((Screen.width - 160 * guiScale) / 2, Screen.height - 50 * guiScale, 160 * guiScale, 46 * guiScale),
                        "ADD"))
                {
                    {
                        this.clickedLastCard.transform.parent = null;
                        sTween.moveTo(
                            this.clickedLastCard,
                            0.5f,
                            0,
                            firstPosition);
                        if (deckCards.Contains(clickedLastCard))
                        {
                            sTween.scaleTo(this.clickedLastCard, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                            selectEffect.transform.parent = null;
                            sTween.moveTo(
                                this.selectEffect,
                                0.5f,
                                0,
                                firstPosition);
                            sTween.scaleTo(this.selectEffect, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                        }
                    }
                    this.blockedInput = false;
                    AddCardToDeck(card);
                }
            }
        }

        // The main buttons are hidden while a card is zoomed, dragged or tweening.
        if (blockedInput || isDrugged || sTween.IsMoving(clickedLastCard))
        {
            return;
        }

        int btnX = (Screen.width - 180 * guiScale) / 2;
        int btnY = 230;

        // Positions are scaled from a 620-pixel reference height: a 1240-pixel screen puts the
        // buttons at y 460.
        float scaleHeight = Screen.height / 620f;
        btnY = (int)(btnY * scaleHeight);
        // An empty deck means no hero yet; CheckCard then allows only hero cards.
        if (deck.Count == 0)
        {
            GUILayout.BeginArea(new Rect(0, btnY, Screen.width, 50 * guiScale));
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("FIRST, CHOOSE 1 OF THESE FOLLOWING HEROES");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
        else
        {
            if (GUI.Button(
                    new Rect(btnX, btnY, 55 * guiScale, 25 * guiScale),
                    "OK", "button_box")
                    && blockedInput == false)
            {
                // GetDeckCount leaves out entries of 510000 or more, so thirty other cards are
                // required.
                if (GetDeckCount() >= 30)
                {
                    // Clearing started stops the meltdown timer, so Update does not submit a
                    // second time.
                    started = false;
                    Debug.LogError("click");
                    CoroutineManager.Start(StartJoinGame());
                }
                else
                {
                    // The message callback OnOK clears blockedInput.
                    HeaderMenu.ShowMessageOK("You must have at least 30 cards in your deck.", OnOK);
                }
            }
            if (!GameManager.isOffline && GUI.Button(
                        new Rect(btnX + 60 * guiScale, btnY, 55 * guiScale, 25 * guiScale),
                        "CLEAR", "button_box")
                        && blockedInput == false)
            {
                ClearDeck();
            }
            // LEAVE only appears outside tournaments and when online; with no lobby game id the
            // scene simply returns to Lobby.
            if (GameManager.tourNow.id == 0 && !GameManager.isOffline
                && GUI.Button(
                        new Rect(btnX + 120 * guiScale, btnY, 55 * guiScale, 25 * guiScale),
                        "LEAVE", "button_box")
                        && blockedInput == false)
            {
                if (GameManager.mid == 0)
                {
                    GameManager.LoadScene("Lobby");
                }
                else
                {
                    GameManager.LobbyLeaveGame();
                }
            }

            string str = GetDeckCount().ToString() + " card";
            if (deck.Count > 1)
            {
                str += "s";
            }
            GUI.Label(new Rect(Screen.width - 80 * guiScale - 20, btnY + 3 * guiScale, 80 * guiScale, 23 * guiScale), str);
        }
    }

    /// <summary>
    /// Draws the type filter dropdown once a hero is in the deck; choosing an option sets type and
    /// its label, then redraws.
    /// </summary>
    public void DrawSearchCardType(int guiScale)
    {
        if (deck.Count <= 0)
            return;

        int btnY = 230;

        float scaleHeight = Screen.height / 620f;
        btnY = (int)(btnY * scaleHeight);

        if (GUI.Button(new Rect(30 * guiScale, btnY + 20 * guiScale,
                55 * guiScale, 25 * guiScale),
                        strTypeSearch,
                        "button_box"))
        {
            showComboxTypeSearch = !showComboxTypeSearch;
        }

        if (showComboxTypeSearch)
        {
            if (GUI.Button(new Rect(30 * guiScale + 20 * guiScale, btnY + 40 * guiScale,
                                        55 * guiScale, 25 * guiScale),
                                        "all",
                                        "button_box"))
            {
                type = TypeSearch.all;
                strTypeSearch = "all";
                ReDrawCards();
                showComboxTypeSearch = false;
            }
            if (GUI.Button(new Rect(30 * guiScale + 20 * guiScale, btnY + 60 * guiScale,
                                        55 * guiScale, 25 * guiScale),
                                        "allies",
                                        "button_box"))
            {
                type = TypeSearch.allies;
                strTypeSearch = "allies";
                ReDrawCards();
                showComboxTypeSearch = false;
            }
            if (GUI.Button(new Rect(30 * guiScale + 20 * guiScale, btnY + 80 * guiScale,
                                        55 * guiScale, 25 * guiScale),
                                        "abilities",
                                        "button_box"))
            {
                type = TypeSearch.abilities;
                strTypeSearch = "abilities";
                ReDrawCards();
                showComboxTypeSearch = false;
            }
            if (GUI.Button(new Rect(30 * guiScale + 20 * guiScale, btnY + 100 * guiScale,
                                        55 * guiScale, 25 * guiScale),
                                        "armor",
                                        "button_box"))
            {
                type = TypeSearch.armors;
                strTypeSearch = "armor";
                ReDrawCards();
                showComboxTypeSearch = false;
            }
            if (GUI.Button(new Rect(30 * guiScale + 20 * guiScale, btnY + 120 * guiScale,
                                        55 * guiScale, 25 * guiScale),
                                        "weapons",
                                        "button_box"))
            {
                type = TypeSearch.weapons;
                strTypeSearch = "weapons";
                ReDrawCards();
                showComboxTypeSearch = false;
            }
            if (GUI.Button(new Rect(30 * guiScale + 20 * guiScale, btnY + 140 * guiScale,
                                        55 * guiScale, 25 * guiScale),
                                        "sleeves",
                                        "button_box"))
            {
                type = TypeSearch.sleeves;
                strTypeSearch = "sleeves";
                ReDrawCards();
                showComboxTypeSearch = false;
            }
        }
    }

    /// <summary>
    /// Any filter other than "all" hides unusable cards. The deck is redrawn first and recentred,
    /// then paging is recounted under the new visibility and page 0 is drawn.
    /// </summary>
    private void ReDrawCards()
    {
        if (type == TypeSearch.all)
        {
            hideUnusable = false;
        }
        else
        {
            hideUnusable = true;
        }
        DrawDeck(true);
        currentPage = 0;
        MaxPage();
        DrawCards(currentPage);
    }

    /// <summary>
    /// Moves one copy of cardNumber from the library into the deck and redraws both views with the
    /// new card highlighted. cardNumber must be present in library, since the copy count is looked
    /// up by its index.
    /// </summary>
    public void AddCardToDeck(int cardNumber)
    {
        if (numCards[library.IndexOf(cardNumber)] > 1)
        {
            deck.Add(cardNumber);
            numCards[library.IndexOf(cardNumber)]--;
            CardNumberInfo stat1 = QuasaRelCard.GetCardInfo(cardNumber);
            // When a hero is added from a multi-copy entry, CheckCard's answer changes for every
            // card, so the page count is recomputed.
            if (stat1.cardType == CardType.Id)
            {
                MaxPage();
            }
        } 
        else
        {
            // Entries of 510000 or more are held one at a time: any already in the deck is
            // replaced, and the library keeps its entry.
            if (cardNumber >= 510000)
            {
                for (int i = 0; i < deck.Count; i++)
                {
                    if (deck[i] >= 510000)
                    {
                        deck.RemoveAt(i);
                        i--;
                    }
                }

                deck.Add(cardNumber);
            }
            else
            {
                // The last copy removes the entry from both parallel lists at the same index.
                // Example: 21 visible entries while on page 2; after removal 20 remain, maxPage
                // becomes 1 and the page is clamped to 1.
                deck.Add(cardNumber);
                int index2 = library.IndexOf(cardNumber);
                numCards.RemoveAt(index2);
                library.RemoveAt(index2);
                MaxPage();
                if (currentPage > maxPage)
                {
                    currentPage = maxPage;
                }
            }
        }

        // DrawDeck recentres and re-sorts, then currentDeck is set to the first position of the
        // added value in the sorted deck, and ScrollDeck highlights it.
        DrawDeck(true);
        DrawCards(currentPage);
        currentDeck = deck.IndexOf(cardNumber);
        ScrollDeck();
    }

    /// <summary>
    /// Puts a card from the deck back into the library and redraws both views.
    /// </summary>
    public void RemoveCardFromDeck(int cardNumber)
    {
        CardNumberInfo stat1 = QuasaRelCard.GetCardInfo(cardNumber);
        if (stat1.cardType == CardType.Id)
        {
            ClearDeck(); //remove card hero-> clear deck.
        }
        else if (cardNumber >= 510000)
        {
            // These entries never left the library, so they are only taken out of the deck.
            deck.Remove(cardNumber);
        }
        else
        {
            // The library is expanded back into a full list with copies. Example: library [5, 7]
            // with counts [2, 1] gives [5, 5, 7]; the card is appended and BuildLibrary re-sorts
            // and returns to page 0.
            List<int> allCards = new List<int>();
            for (int i = 0; i < library.Count; i++)
            {
                for (int j = 0; j < numCards[i]; j++)
                {
                    allCards.Add(library[i]);
                }
            }
            allCards.Add(cardNumber);
            BuildLibrary(allCards);
            // Removes only the first matching copy from the deck.
            deck.Remove(cardNumber);
        }
        DrawDeck(true);
        DrawCards(currentPage);
    }

    /// <summary>
    /// Resets the filter, empties the deck and rebuilds the library from every pack. packs must
    /// already be set by _Start.
    /// </summary>
    public void ClearDeck()
    {
        hideUnusable = false;
        type = TypeSearch.all;
        deck.Clear();
        DrawDeck(true);
        library.Clear();
        for (int i = 0; i < packs.Count; i++)
        {
            library.AddRange(packs[i]);
        }
        BuildLibrary(library);
    }

    /// <summary>
    /// Serialises the deck and submits it: tournament meltdown decks are completed automatically,
    /// and lobby meltdown decks create or join a game.
    /// </summary>
    private IEnumerator StartJoinGame()
    {
        string deckString = string.Empty;
        // Example: deck [3, 15, 15] becomes "3,15,15"; an empty deck gives an empty string.
        if (deck.Count > 0)
        {
            deckString += deck[0];
        }
        for (int i = 1; i < deck.Count; i++)
        {
            deckString += "," + deck[i];
        }
        Debug.LogError("StartJoinGame");
        if (GameManager.tid > 0)
        {
            Debug.Log(GameManager.tid);
            Debug.Log(mode);
            if (mode.Contains("meltdown"))
            {
                Debug.Log("StartJoinGame meltdown");
                // With no hero chosen, a random hero candidate is put in the deck, and every
                // candidate is then taken out of the library so the fill below cannot pick one.
                if (deck.Count == 0)
                {
                    int heroIndex = UnityEngine.Random.Range(0, heroesNumber.Count);
                    deck.Add(heroesNumber[heroIndex]);
                    deckString = string.Empty + heroesNumber[heroIndex];
                    for (int i = 0; i < heroesNumber.Count; i++)
                    {
                        int heroLibIndex = library.IndexOf(heroesNumber[i]);
                        if (heroLibIndex >= 0)
                        {
                            library.RemoveAt(heroLibIndex);
                            numCards.RemoveAt(heroLibIndex);
                        }
                    }
                }
                type = TypeSearch.all;
                // Fills the deck up to 30 entries, hero included, with random picks that CheckCard
                // accepts, stopping early when none remain; each AddCardToDeck also redraws the
                // views.
                while (deck.Count < 30)
                {
                    List<int> legalCards = library.FindAll(delegate(int obj) { return obj < 510000 && CheckCard(obj); });
                    if (legalCards.Count == 0)
                    {
                        break;
                    }
                    int randomIndex = UnityEngine.Random.Range(0, legalCards.Count);
                    // Picks are appended in the order drawn, not in the sorted deck order.
                    deckString += ("," + legalCards[randomIndex]);
                    AddCardToDeck(legalCards[randomIndex]);
                }
                yield return GetTourInfo();
                string[] tourInfo = serverResult.Split('\n');
                string[] playerInfo = tourInfo[1].Split('#');
                // If the player id is not found, index 0 is sent.
                int ownIndex = 0;
                for (int o = 0; o < playerInfo.Length; o++)
                {
                    string[] player = playerInfo[o].Split(':');
                    if (player[0] == GameManager.Instance.playerId)
                    {
                        ownIndex = o;
                        break;
                    }
                }
                GameManager.ChooseTourDeck(GameManager.tid, ownIndex, deckString);
            }
        }
        else
        {
            if (mode.Contains("meltdown"))
            {
                if (GameManager.mid == 0)
                {
                    GameManager.LobbyCreateMeltdownGame(deckString);
                }
                else
                {
                    // The deck is only sent if the scene set after CheckExistGame is not Lobby.
                    yield return GameManager.Instance.CheckExistGame(GameManager.mid);
                    if (GameManager.nextSceneName != "Lobby")
                    {
                        GameManager.LobbySendDraftDeck(GameManager.mid, deckString);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Waits until saved decks are available, then opens the load panel.
    /// </summary>
    private IEnumerator _Loadding()
    {
        while (GameManager.savedDecks.Count <= 0)
        {
            yield return 0.1f;
        }

        isShowingLoad = true;
    }

    /// <summary>
    /// Message callback that reloads the saved decks and unblocks input.
    /// </summary>
    public void OnDeleteOK()
    {
        GameManager.LoadDeck();
        blockedInput = false;
    }
    /// <summary>
    /// Message callback that unblocks input.
    /// </summary>
    public void OnOK()
    {
        blockedInput = false;
    }

    #region MonoBehaviour's methods

    //Update is called once per frame
    public void Update()
    {
        // A press becomes a drag once it has lasted over 0.01 seconds and the card has moved;
        // GameManager is then told which object is being dragged.
        if (onPress)
        {
            onPressTime += Time.deltaTime;
            if (onPressTime > 0.01f && dragCardTran.position != firstPosition)
            {
                onPress = false;
                GameManager.isCardDraging = true;
                GameManager.cardDragingObj = dragCardTran.gameObject;
            }
        }
        Update(Time.deltaTime);
    }
    /// <summary>
    /// Per-frame logic for tournament draft, the meltdown clock and tournament polling.
    /// </summary>
    public void Update(float deltaTime)
    {
        if (mode.Contains("draft") && tournamentDraft != null)
        {
            // Counts down once from 5 seconds and calls TournamentUpdate a single time; checkTime
            // then stays at or below 0.
            if (checkTime > 0)
            {
                checkTime -= deltaTime;
                if (checkTime <= 0)
                {
                    GameManager.TournamentUpdate(true);
                }
            }
            tournamentDraft.Update(deltaTime);
        }

        if (mode.Contains("meltdown") && started)
        {
            Debug.Log(mode);
            double passedTime = (DateTime.Now - startTime).TotalSeconds;
            // Expiry does nothing if the scene is already headed to Defeat or Lobby, and clearing
            // started makes it fire only once.
            if (passedTime > MELTDOWN_TIME_LIMIT && GameManager.nextSceneName != "Defeat" && GameManager.nextSceneName != "Lobby")
            {
                started = false;
                Debug.Log(mode + GameManager.tid);
                if (GameManager.tid > 0)
                {
                    Debug.Log(mode + GameManager.tid);
                    CoroutineManager.Start(StartJoinGame());
                }
                else
                {
                    if (GameManager.mid == 0)
                    {
                        GameManager.LoadScene("Lobby");
                    }
                    else
                    {
                        // no match screen is up yet to lose on: the game is left, and goes to the other
                        GameManager.LobbyLeaveGame();
                    }
                }
            }
            double intervalTime = (DateTime.Now - lastPingTime).TotalSeconds;
            // While in a lobby game, the lobby is pinged every 30 seconds.
            if (GameManager.mid != 0 && intervalTime > 30)
            {
                GameManager.LobbyPing();
                lastPingTime = DateTime.Now;
            }
        }

        // Called every frame while the tournament is current; the IsUpdateTornament guard keeps
        // only one UpdateTournament running at a time.
        if (GameManager.tid > 0 && GameManager.tourNow.id == GameManager.tid)
        {
            CoroutineManager.Start(UpdateTournament());
        }

    }
    /// <summary>
    /// True while an UpdateTournament coroutine is in progress.
    /// </summary>
    bool IsUpdateTornament;
    /// <summary>
    /// Yields once, calls TournamentUpdate and then clears the guard so the next frame can start
    /// another.
    /// </summary>
    IEnumerator UpdateTournament()
    {
        if (IsUpdateTornament)
            yield break;
        IsUpdateTornament = true;
        yield return 15;
        GameManager.TournamentUpdate(true);
        IsUpdateTornament = false;
    }
    //Render the UI view.
    public void OnGUI()
    {
        // Renders the load panel or the normal buttons, plus the meltdown timer; tournament drafts
        // are drawn entirely by TournamentDraftMode.
        if (!HeaderMenu.CanDrawOtherGUI())
        {
            return;
        }

        if (GameManager.tid > 0 && mode.Contains("draft"))
        {
            if (tournamentDraft != null)
            {
                tournamentDraft.OnGUI();
            }
            return;
        }
        guiScale = GameManager.GetGUIScale();
        GameManager.GetGUISkin();

        if (isShowingLoad)
        {
            // Icons are shown at half their pixel height unless the GUI scale is 2.
            float heroSize = heroIcons[1].height;
            if (guiScale != 2)
            {
                heroSize /= 2;
            }

            GUIStyle styleHover = new GUIStyle();
            styleHover.hover.background = classOn;
            styleHover.onHover.background = classOn;
            Rect rect = new Rect(0, 0, Screen.width, Screen.height);
            GUI.Box(rect, string.Empty);
            GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();
            GUILayout.FlexibleSpace();
            GUILayout.Space(MAX_CARD_PER_PAGE*guiScale);
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();

            // Twenty hero slots in rows of five; slot i is active when a saved deck starts with
            // "i," or "(i+1000),".
            for (int i = 1; i <= 20; i++)
            {
                bool isExist = false;
                int index = 0;
                for (int j = 0; j < GameManager.savedDecks.Count; j++)
                {
                    if (GameManager.savedDecks[j].StartsWith(string.Empty + i + ",")
                        || GameManager.savedDecks[j].StartsWith(string.Empty + (i + 1000) + ","))
                    {
                        isExist = true;
                        index = j;
                        break;
                    }
                }

                if (isExist)
                {
                    GUILayout.Label(
                            heroIcons[i],
                            GUILayout.Width(heroSize),
                            GUILayout.Height(heroSize));
                    GUILayout.Space(-heroSize);
                    // An invisible button over the icon shows the classOn background on hover and
                    // catches the click.
                    if (GUILayout.Button(string.Empty,
                                            styleHover,
                                            GUILayout.Width(heroSize),
                                            GUILayout.Height(heroSize)))
                    {
                        // Rebuilds the library from the whole collection, then moves each saved
                        // card into the deck with the same count bookkeeping as AddCardToDeck,
                        // without redrawing after every card.
                        ResetLibrary();
                        deck.Clear();
                        string[] cards = GameManager.savedDecks[index].Split(',');

                        bool missing = false;
                        for (int j = 0; j < cards.Length; j++)
                        {
                            int number = int.Parse(cards[j]);
                            // Saved cards no longer in the library are skipped and flagged.
                            if (!library.Contains(number))
                            {
                                missing = true;
                            }
                            else
                            {
                                deck.Add(number);
                                if (numCards[library.IndexOf(number)] > 1)
                                {
                                    numCards[library.IndexOf(number)]--;
                                }
                                else
                                {
                                    int index2 = library.IndexOf(number);
                                    numCards.RemoveAt(index2);
                                    library.RemoveAt(index2);
                                    MaxPage();
                                    if (currentPage > maxPage)
                                    {
                                        currentPage = maxPage;
                                    }
                                }
                            }
                        }

                        DrawDeck(true);
                        DrawCards(currentPage);

                        isShowingLoad = false;
                        // A complete deck is saved back as the player's deck; a partial one only
                        // triggers a warning.
                        if (missing)
                        {
                            string s = "One or more cards were missing from your library. " +
                                        "Please verify your deck and save it again to make it active.";

                            HeaderMenu.ShowMessageOK(s, OnOK);
                        }
                        else
                        {
                            GameManager.SetPlayerDeck(deck, GameManager.deckID, this.gameObject, true);
                        }
                    }
                }
                else
                {
                    // Heroes with no saved deck are drawn greyed out and cannot be clicked.
                    GUI.color = new Color(0.5f, 0.5f, 0.5f, 0.75f);
                    GUILayout.Label(
                        heroIcons[i],
                        GUILayout.Width(heroSize),
                        GUILayout.Height(heroSize));

                    GUI.color = Color.white;
                }

                GUILayout.Space(5 * guiScale);
                if (i % 5 == 0)
                {
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();
                    GUILayout.Space(5 * guiScale);
                    GUILayout.BeginHorizontal();
                    GUILayout.FlexibleSpace();
                    rect.x = (Screen.width - 378 * guiScale)/2;
                    rect.y += 58 * guiScale;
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
            // Closes the panel and unblocks input without changing the deck.
            if (GUILayout.Button("CANCEL"))
            {
                isShowingLoad = false;
                this.blockedInput = false;
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.EndArea();
        }
        else
        {
            DrawButtons();
            DrawDeckButtons();
            DrawSearchCardType(guiScale);
        }

        //Draw time for draft
        if (mode.Contains("meltdown") && started)
        {
            double passedTime = (DateTime.Now - startTime).TotalSeconds;
            // Remaining seconds are clamped at 0 after expiry.
            int remainTimeInt = MELTDOWN_TIME_LIMIT - (int)passedTime;
            if (remainTimeInt <= 0)
            {
                remainTimeInt = 0;
            }
            string remainTimeStr = string.Empty;
            int secondInt = remainTimeInt;
            // Formats as m:ss. Example: 125 seconds gives "2:" then 5, padded to "2:05"; 9 seconds
            // gives "0:09".
            if (secondInt >= 60)
            {
                remainTimeStr = (secondInt / 60) + ":";
                secondInt = secondInt - (secondInt / 60) * 60;
            }
            else
            {
                remainTimeStr = "0:";
            }
            if (secondInt >= MAX_CARD_PER_PAGE)
            {
                remainTimeStr += secondInt;
            }
            else
            {
                remainTimeStr = remainTimeStr + "0" + secondInt;
            }

            Rect rect = new Rect(0, Screen.height - 20 * guiScale, Screen.width, 20 * guiScale);
            GUILayout.BeginArea(rect);
            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();

            // Under ten seconds remaining, the time is drawn in red.
            if (remainTimeInt >= MAX_CARD_PER_PAGE)
            {
                GUILayout.Label(remainTimeStr);
            }
            else
            {
                GUI.color = Color.red;
                GUILayout.Label(remainTimeStr);
                GUI.color = Color.white;
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.EndArea();
        }
    }

    /// <summary>
    /// Hovering a deck card highlights it, on desktop only and not during a drag, a zoom or a drop.
    /// </summary>
    public void OnMouseEnter(GameObject card)
    {
        if (GameManager.tid > 0 && mode.Contains("draft"))
        {
            DraftMode.Instance.tournamentDraft.OnMouseEnter(card);
            return;
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer
            || Application.platform == RuntimePlatform.Android
            || GameManager.isCardDraging)
        {
            return;
        }
        if (!blockedInput && !isDrugged && deckCards.IndexOf(card) >= 0)
        {
            currentDeck = deckCards.IndexOf(card);
            ScrollDeck();
        }
    }
    /// <summary>
    /// Only tournament drafts react to hover-over.
    /// </summary>
    public void OnMouseOver(GameObject card)
    {
        if (GameManager.tid > 0 && mode.Contains("draft"))
        {
            DraftMode.Instance.tournamentDraft.OnMouseOver(card);
            return;
        }
        return;
    }
    /// <summary>
    /// Records where a press started so Update can detect a drag and OnMouseUp can put the card
    /// back.
    /// </summary>
    public void OnMouseDown(GameObject card)
    {
        if (GameManager.tid > 0 && mode.Contains("draft"))
        {
            DraftMode.Instance.tournamentDraft.OnMouseDown(card);
            return;
        }
        GameManager.isCardDraging = false;
        if (blockedInput == false && !sTween.IsMoving(card))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            float hit;
            new Plane(Vector3.up, transform.position).Raycast(ray, out hit);

            firstPosition = card.transform.position;
            onPress = true;
            onPressTime = 0f;
            dragCardTran = card.transform;
        }
        // Cleared on every press so an earlier drop cannot count as a drag for this one.
        this.isDrugged = false;
    }
    /// <summary>
    /// Decides what a release means: a click selects or zooms a card, a second click on the zoomed
    /// card returns it, and a drag adds or removes the card depending on where it was dropped.
    /// </summary>
    public void OnMouseUp(GameObject card)
    {
        if (GameManager.tid > 0 && mode.Contains("draft"))
        {
            DraftMode.Instance.tournamentDraft.OnMouseUp(card);
            return;
        }
        onPress = false;
        GameManager.isCardDraging = false;
        if (blockedInput == false)
        {
            lastPosition = card.transform.position;
            if (deckCards.Contains(card))
            {
                selectEffect.transform.position = lastPosition;
            }
            // Only a move in both x and z counts as a drag; a release with either coordinate
            // unchanged is treated as a click.
            if (lastPosition.x == firstPosition.x || lastPosition.z == firstPosition.z)
            {
                this.isDrugged = false;
            }
            else
            {
                this.isDrugged = true;
            }
        }

        int card2 = card.gameObject.GetComponent<BasicCard>().cardNumberAndSet;

        if (blockedInput == false && !isDrugged)
        {
            if (sTween.IsMoving(card) == false)
            {
                int index = deckCards.IndexOf(card);

                // The first click on an unselected deck card only highlights it.
                if (index >= 0 && currentDeck != index)
                {
                    currentDeck = index;
                    ScrollDeck();
                    return;
                }

                // Otherwise the card is parented to the camera and tweened to the show position,
                // and input is blocked until it is returned or added or removed.
                firstPosition = card.transform.position;
                this.clickedLastCard = card;
                this.clickedLastCard.transform.parent = Camera.main.transform;
                sTween.moveTo(
                    this.clickedLastCard,
                    0.5f,
                    0,
                    CameraControl.GetShowCardPos(null));
                if (deckCards.Contains(clickedLastCard))
                {
                    sTween.scaleTo(this.clickedLastCard, 0.5f, 0, 1f, 1f, 1f);
                    selectEffect.transform.parent = Camera.main.transform;
                    sTween.moveTo(
                        this.selectEffect,
                        0.5f,
                        0,
                        CameraControl.GetShowCardPos(null));
                    sTween.scaleTo(this.selectEffect, 0.5f, 0, 1f, 1f, 1f);
                }

                this.blockedInput = true;
                this.clickedLastCard.GetComponent<UIDragCard>().enabled = false;
            }
        }
        else if (blockedInput == true && this.clickedLastCard == card)
        {
            // Clicking the zoomed card again tweens it back, restores deck scale and unblocks
            // input.
            if (sTween.IsMoving(card) == false)
            {
                this.clickedLastCard.transform.parent = null;
                sTween.moveTo(
                    this.clickedLastCard,
                    0.5f,
                    0,
                    firstPosition);
                if (deckCards.Contains(clickedLastCard))
                {
                    sTween.scaleTo(this.clickedLastCard, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                    selectEffect.transform.parent = null;
                    sTween.moveTo(
                        this.selectEffect,
                        0.5f,
                        0,
                        firstPosition);
                    sTween.scaleTo(this.selectEffect, 0.5f, 0, 1.2f, 1.2f, 1.2f);
                }
                this.blockedInput = false;
                this.clickedLastCard.GetComponent<UIDragCard>().enabled = true;
            }
        }
        else if (!blockedInput && isDrugged)
        {
            // The drop zone, z between -90 and -20, contains the deck row at z -58 but not the
            // library rows at z 10 and 60.
            if (lastPosition.z > -90 &&
                lastPosition.z < -20 &&
                CheckCard(card2))
            {
                // A deck card dropped back on the deck, or a library card dropped outside, just
                // snaps back.
                if (deckCards.Contains(card))
                {
                    sTween.moveTo(
                        card,
                        0.5f,
                        0,
                        firstPosition);
                    sTween.moveTo(
                        this.selectEffect,
                        0.5f,
                        0,
                        firstPosition);
                }
                else
                {
                    AddCardToDeck(card2);
                }
            }
            else
            {
                if (deckCards.Contains(card))
                {
                    // Dragging a deck card out of the drop zone removes it.
                    RemoveCardFromDeck(card2);
                }
                else
                {
                    sTween.moveTo(
                        card,
                        0.5f,
                        0,
                        firstPosition);
                    sTween.moveTo(
                        this.selectEffect,
                        0.5f,
                        0,
                        firstPosition);
                }
            }
        }
        isDrugged = false;

    }

    /// <summary>
    /// Decides whether a card value may be added to the current deck.
    /// </summary>
    private bool CheckCard(int cardNumberAndSet)
    {
        CardNumberInfo stat1 = QuasaRelCard.GetCardInfo(cardNumberAndSet);

        // An empty deck accepts only hero cards, and a deck with a hero accepts no further heroes.
        if (deck.Count == 0)
        {
            if (stat1.cardType == CardType.Id)
            {
                return true;
            }
            return false;
        }

        if (stat1.cardType == CardType.Id)
        {
            return false;
        }
        // Copies are capped at four, counting the value 1000 apart as the same card. Example: a
        // foil 1042 also counts the deck's 42s, so two 42s plus two 1042s reach the limit.
        int number = deck.FindAll(delegate(int obj) { return obj == cardNumberAndSet; }).Count;

        if (stat1.cardFlag == CardFlag.Foil)
        {
            number += deck.FindAll(delegate(int obj) { return obj == cardNumberAndSet - 1000; }).Count;
        }
        else
        {
            number += deck.FindAll(delegate(int obj) { return obj == cardNumberAndSet + 1000; }).Count;
        }

        if (number >= 4)
        {
            return false;
        }

        // Finally, the current type filter must accept the card.
        return QuasaRelCard.filterCards(stat1.cardNumber, stat1.cardSet, type);
    }
    #endregion
    /// <summary>
    /// Counts deck entries below 510000; this count is used for the 30-card rule and the card count
    /// label.
    /// </summary>
    private int GetDeckCount()
    {
        int res = 0;
        for (int i = 0; i < deck.Count; i++)
        {
            if (deck[i] < 510000)
            {
                res++;
            }
        }
        return res;
    }
}
