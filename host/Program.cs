// The start: does Unity's part and no more. It loads the scene named on the command line
// (default: the Preloader, then Login) - a scene here is the screen class it holds - follows
// the scene loads the game asks for, and runs frames. It does the user's part too, from
// standard input, one command a line:
//   press LABEL            the next GUI button or toggle drawn with that text is pressed
//   send OBJECT MESSAGE [ARG]  SendMessage to a named GameObject, as a click or a uGUI button would
//   click [CARDNAME]       the card, once in play or in hand, is clicked: its object hears
//                          OnMouseDown and OnMouseUp ("#2 CARDNAME": the second of that name);
//                          no name: the table's object (Environment) does.
//                          In the deck builder: the card of the library (or the one shown),
//                          "deck CARDNAME" the deck's, is clicked with the mouse; elsewhere a card
//                          object on screen ("Card 47", or "#2 Card 47": the second of that name)
//   type [#N] TEXT         the next text field drawn (#N: the Nth drawn in a frame) gets this text
//   set OBJECT VALUE       the uGUI InputField (its text), Toggle (on/off) or Slider on that object;
//                          x,y,z: the object is dragged to that place
//   quit
// Each frame it prints the labels of the buttons drawn (a button drawn without text is #1, #2, ...
// in the order drawn), the texts of the labels, boxes and windows drawn, the uGUI texts shown and
// the deck builder's cards when they change.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    const float FRAME_TIME = 0.1f;
    const int PRESS_WAIT_FRAMES = 1200; // how long a press, a text or a click waits for its control or card

    static string pendingClick;

    // Each scene: the screen it holds, then the parts of the scene - the objects its code finds
    // there (each on an object of its type's name) or fills the screen's references with.
    static readonly Dictionary<string, Type[]> scenes = new Dictionary<string, Type[]>(StringComparer.OrdinalIgnoreCase)
    {
        { "Preloader", new[] { typeof(Preloader) } },
        { "Login", new[] { typeof(LoginScreen) } },
        { "Choose", new[] { typeof(ChooseHero), typeof(InputFieldSE) } },
        { "Loading", new[] { typeof(UpdateGame), typeof(GUIProgressBar) } },
        { "Campaign", new[] { typeof(CampaignManager) } },
        { "CampaignDialogue", new[] { typeof(CampaignDialogue), typeof(GEAnimSystem) } },
        { "WorldMap", new[] { typeof(WorldMap), typeof(Bird) } },
        { "DailyReward", new[] { typeof(DailyReward) } },
        { "VideoReward", new[] { typeof(VideoReward) } },
        { "Merchant", new[] { typeof(Merchant), typeof(Bid), typeof(UnibillManager) } },
        { "DeckBuilder", new[] { typeof(DeckBuilder) } },
        { "Lobby", new[] { typeof(Lobby), typeof(InputFieldSE) } },
        { "MeltdownSelect", new[] { typeof(MeltdownPackManager) } },
        { "MessageSystem", new[] { typeof(Message) } },
        { "Tournaments", new[] { typeof(Tournament) } },
        { "DraftMode", new[] { typeof(DraftMode) } },
        { "Menu", new[] { typeof(Menu) } },
        { "Demo5", new[] { typeof(Demo5) } },
        { "Demo6", new[] { typeof(Demo6) } },
        { "Demo7", new[] { typeof(Demo7) } },
        { "Gameplay", new[] { typeof(Gameplay), typeof(Playmat), typeof(CameraControl), typeof(Environment), typeof(BGPlane), typeof(DeckListDisplay) } },
        { "Victory", new[] { typeof(EndGame), typeof(StatsAnimator) } },
        { "Defeat", new[] { typeof(EndGame), typeof(StatsAnimator) } },
        { "Draw", new[] { typeof(EndGame), typeof(StatsAnimator) } },
    };

    // What the scenes' prefabs hold beside: the hero portraits to choose from, and the panels
    // of the uGUI screens, which animate in and out.
    static readonly Dictionary<string, Action<Component>> setups = new Dictionary<string, Action<Component>>(StringComparer.OrdinalIgnoreCase)
    {
        { "Choose", screen =>
            {
                ChooseHero choose = (ChooseHero)screen;
                Animated(choose);
                choose.portraits = new GameObject[10];
                for (int i = 0; i < 10; i++)
                {
                    choose.portraits[i] = new GameObject("portrait" + i);
                    choose.portraits[i].transform.SetParent(choose.transform, false);
                    choose.portraits[i].AddComponent<ChoosePortrait>().cardNumber = i;
                }
            }
        },
        { "Demo5", DemoList(typeof(Demo5ListItem)) },
        { "Demo6", DemoList(typeof(Demo6ListItem)) },
        { "Demo7", DemoList(typeof(Demo7ListItem)) },
        // The table: the playmat's numbers and the environment's table are quads with a texture;
        // the deck list rises from the graveyard displays.
        { "Gameplay", screen =>
            {
                foreach (Component part in new Component[] { UnityEngine.Object.FindObjectOfType<Playmat>(), UnityEngine.Object.FindObjectOfType<Environment>() })
                    foreach (var field in part.GetType().GetFields())
                        if (field.GetValue(part) is GameObject quad)
                            quad.AddComponent<Renderer>();
                UnityEngine.Object.FindObjectOfType<Environment>().environmentTextures = new Texture[] { new Texture2D(4, 4) };
                new GameObject("GraveyardDisplay");
                new GameObject("EnemyGraveyardDisplay");
            }
        },
        { "DeckBuilder", screen => Prefabs.HeroIcons((DeckBuilder)screen) },
        // the eight places of the map (OnButtonLocation 0-7)
        { "WorldMap", screen => ((WorldMap)screen).locAvatars = Objects(screen, "location", 8).Select(o => o.AddComponent<UnityEngine.UI.Image>()).ToArray() },
        // five missions (OnMissionClick 1-5) with their stars, and a sixth, the campaign's end
        { "Campaign", screen =>
            {
                CampaignManager campaign = (CampaignManager)screen;
                campaign.missions = Objects(campaign, "mission", 6);
                foreach (GameObject mission in campaign.missions)
                    for (int star = 1; star <= 3; star++)
                    {
                        Objects(mission.transform, "star " + star + " off", 1);
                        Objects(mission.transform, "star " + star + " on", 1)[0].SetActive(false);
                    }
                campaign.chests = Objects(campaign, "chest", 3);
                campaign.chestsOpen = Objects(campaign, "chestOpen", 3);
                campaign.missionOnBg = Objects(campaign, "missionOnBg", 3);
                campaign.missionStarOn = Objects(campaign, "missionStarOn", 3);
                campaign.neededStars = Objects(campaign, "neededStars", 3).Select(o => o.AddComponent<UnityEngine.UI.Text>()).ToArray();
                campaign.missionDiffText = Objects(campaign, "missionDiffText", 3).Select(o => o.AddComponent<UnityEngine.UI.Text>()).ToArray();
            }
        },
        // the loading bar, in a panel of its own
        { "CampaignDialogue", screen =>
            {
                Animated(screen);
                ((CampaignDialogue)screen).progressBar.transform.SetParent(Objects(screen, "progressPanel", 1)[0].transform, false);
            }
        },
        // the chest opens; the card it gives, hidden until then
        { "DailyReward", screen =>
            {
                DailyReward daily = (DailyReward)screen;
                daily.chest.AddComponent<Animation>();
                BasicCard card = (BasicCard)PlayerLoop.PlaceInScene(typeof(BasicCard), "card");
                card.cardFront.gameObject.AddComponent<DelayedLoadTexture>();
                card.cardFront.gameObject.AddComponent<Renderer>();
                foreach (GameObject number in Objects(card, "attack", 1).Concat(Objects(card, "health", 1)))
                    number.AddComponent<Renderer>();
                card.gameObject.SetActive(false);
                daily.card = card.gameObject;
            }
        },
        { "Lobby", screen =>
            {
                // The list's row prefab (its texts and images), kept out of the scene; the rows go in the content.
                Lobby lobby = (Lobby)screen;
                GameObject prefabs = new GameObject("prefabs");
                prefabs.SetActive(false);
                prefabs.transform.SetParent(lobby.transform, false);
                UnityEngine.Object.Destroy(lobby.lobbyListPrefab);
                lobby.lobbyListPrefab = PlayerLoop.PlaceInScene(typeof(LobbyListItem), "lobbyListPrefab").gameObject;
                lobby.lobbyListPrefab.transform.SetParent(prefabs.transform, false);
                lobby.lobbyListContent.SetActive(true);
            }
        },
        { "MeltdownSelect", screen =>
            {
                // The scene's camera, which holds the screen, looks down on four packs of each set.
                Camera camera = screen.gameObject.AddComponent<Camera>();
                camera.transform.position = new Vector3(0, 60, 0);
                camera.transform.rotation = Quaternion.Euler(90, 180, 0);
                foreach (MeltdownPack.PackTypeEnum type in Enum.GetValues(typeof(MeltdownPack.PackTypeEnum)))
                    for (int i = 1; i <= 4; i++)
                    {
                        GameObject pack = new GameObject(type.ToString() + i);
                        pack.SetActive(false);
                        pack.AddComponent<MeltdownPack>().packType = type;
                        pack.SetActive(true);
                    }
            }
        },
    };

    // A demo's scroll list: the list item its scroller copies for each datum, hidden as a prefab is
    // (the scene's row colours are not here).
    static Action<Component> DemoList(Type listItem)
    {
        return screen =>
        {
            EnhancedUI.ListItemBase prefab = (EnhancedUI.ListItemBase)PlayerLoop.PlaceInScene(listItem, listItem.Name);
            prefab.gameObject.SetActive(false);
            if (prefab is Demo5ListItem)
                ((Demo5ListItem)prefab).rowGroupColors = new Color[0];
            ((EnhancedUI.EnhancedScroller)screen.GetType().GetField("scroller").GetValue(screen)).listItemPrefab = prefab;
        };
    }

    // Objects of the scene under the screen, named name0, name1, ... (one: name).
    static GameObject[] Objects(Component screen, string name, int count)
    {
        GameObject[] objects = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            objects[i] = new GameObject(count == 1 ? name : name + i);
            objects[i].transform.SetParent(screen.transform, false);
        }
        return objects;
    }

    static void Animated(Component screen)
    {
        foreach (var field in screen.GetType().GetFields())
            if (field.GetValue(screen) is GameObject panel && panel.GetComponent<GEAnim>() == null)
                panel.AddComponent<GEAnim>();
    }

    public static int Main(string[] args)
    {
        // The server is reached at the address the setting gives; by default this machine.
        string server = System.Environment.GetEnvironmentVariable("QUASAREL_SERVER") ?? "http://127.0.0.1:8085";
        BuildConfig.url = server.TrimEnd('/');
        BuildConfig.cardsBaseUrl = BuildConfig.url + "/cards/";
        BuildConfig.campaignsUrl = BuildConfig.cardsBaseUrl + "campaigns/";
        // A build with the campaign (BuildConfig.enableCampaigns) has it in place of the world map.
        BuildConfig.enableCampaigns = System.Environment.GetEnvironmentVariable("QUASAREL_CAMPAIGNS") == "1";
        SceneManager.buildScenes = scenes.Keys.ToList();
        Prefabs.Register();

        ConcurrentQueue<string> commands = new ConcurrentQueue<string>();
        bool inputClosed = false;
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Enqueue(line.Trim());
            inputClosed = true;
        });
        reader.IsBackground = true;
        reader.Start();

        bool preloading = args.Length == 0;
        // The header menu lives through every scene (HeaderMenu.Init keeps it too, once started).
        Component header = PlayerLoop.PlaceInScene(typeof(HeaderMenu), "HeaderMenu", typeof(InputFieldSE));
        UnityEngine.Object.DontDestroyOnLoad(header);
        Animated(header);
        // So does the pool of card objects (BasicCardObjectFactory keeps itself too), of the prefab.
        UnityEngine.Object.DontDestroyOnLoad(PlayerLoop.PlaceInScene(typeof(BasicCardObjectFactory), "BasicCardObjectFactory"));
        // The chat lives beside it, joining the channel it shows; its panel slides, a chat line is a text.
        HeaderMenu menu = (HeaderMenu)header;
        menu.gameObject.AddComponent<ChatManager>().ChannelsToJoinOnConnect = new[] { "Global" };
        menu.chatPanel.AddComponent<RectTransform>();
        menu.chatLinePrefab.AddComponent<UnityEngine.UI.Text>();
        menu.chatLinePrefab.SetActive(true);
        // The login panel's remember-me toggle starts on, as the scene holds it.
        menu.loginLoginRememberMe.isOn = true;
        Load(preloading ? "Preloader" : args[0]);

        string waitingFor = null;
        int waitFrames = 0, frame = 0;
        string shownButtons = "", shownLabels = "";
        while (!Application.quitRequested)
        {
            QuasaRelCard clicked = pendingClick != null && Gameplay.Instance != null ? FindCard(pendingClick) : null;
            GameObject shownCard = pendingClick != null && clicked == null ? FindShownCard(pendingClick) : null;
            if (clicked != null)
            {
                if (clicked.cardObjectScript != null)
                    Click(clicked.cardObjectScript.gameObject);
                else
                    Console.WriteLine("(" + pendingClick + " has no object to click)");
                pendingClick = null;
            }
            else if (shownCard != null)
            {
                Click(shownCard);
                pendingClick = null;
            }
            if (waitingFor != null && GUI.pendingPress == null && GUI.pendingText == null && pendingClick == null)
                waitingFor = null;
            else if (waitingFor != null && ++waitFrames > PRESS_WAIT_FRAMES)
            {
                Console.WriteLine("(nothing took " + waitingFor + ")");
                GUI.pendingPress = GUI.pendingText = pendingClick = null;
                waitingFor = null;
            }
            string command;
            if (waitingFor == null && commands.TryDequeue(out command) && command.Length > 0)
            {
                waitingFor = Do(command);
                waitFrames = 0;
            }
            else if (waitingFor == null && inputClosed && commands.IsEmpty)
                break;

            PlayerLoop.Frame(FRAME_TIME);
            frame++;
            shownButtons = Show("[buttons] ", string.Join(" | ", GUI.drawnLabels.Distinct()), shownButtons);
            shownLabels = Show("[labels] ", string.Join(" | ", GUI.drawnTexts), shownLabels);
            ShowTexts();
            ShowCards();

            if (preloading && frame == 10 && SceneManager.pendingScene == null)
                SceneManager.LoadScene("Login");
            if (SceneManager.pendingScene != null)
            {
                string next = SceneManager.pendingScene;
                SceneManager.pendingScene = null;
                Load(next);
            }
            Thread.Sleep(5);
        }
        return 0;
    }

    static void Load(string scene)
    {
        Type[] holds;
        if (!scenes.TryGetValue(scene, out holds))
        {
            Console.WriteLine("(no scene " + scene + ")");
            return;
        }
        Console.WriteLine("[scene] " + scene);
        PlayerLoop.UnloadScene();
        SceneManager.activeScene = scene;
        Component screen = PlayerLoop.PlaceInScene(holds[0], holds[0].Name, holds.Skip(1).ToArray());
        foreach (Type part in holds.Skip(1))
            if (UnityEngine.Object.FindObjectOfType(part) == null)
                PlayerLoop.PlaceInScene(part, part.Name);
        Action<Component> setup;
        if (setups.TryGetValue(scene, out setup))
            setup(screen);
        if (screen is EndGame)
            ((EndGame)screen).endType = scene.ToLowerInvariant();
        PlayerLoop.SceneLoaded(SceneManager.buildScenes.IndexOf(scene));
    }

    // What is drawn this frame (its buttons, its labels), printed when it changed.
    static string Show(string kind, string drawn, string shown)
    {
        if (drawn != shown && drawn.Length > 0)
            Console.WriteLine(kind + drawn);
        return drawn;
    }

    static readonly Dictionary<UnityEngine.UI.Text, string> shownTexts = new Dictionary<UnityEngine.UI.Text, string>();

    // The uGUI texts shown that changed since the last frame.
    static void ShowTexts()
    {
        foreach (UnityEngine.UI.Text text in UnityEngine.Object.FindObjectsOfType<UnityEngine.UI.Text>())
        {
            string shown;
            if (text.text != "" && (!shownTexts.TryGetValue(text, out shown) || shown != text.text))
                Console.WriteLine("[text] " + text.name + ": " + text.text);
            shownTexts[text] = text.text;
        }
    }

    static string shownCards = "";
    static readonly Dictionary<int, string> cardNames = new Dictionary<int, string>();

    static string CardName(int cardNumberAndSet)
    {
        string name;
        if (!cardNames.TryGetValue(cardNumberAndSet, out name))
            cardNames[cardNumberAndSet] = name = new QuasaRelCard(cardNumberAndSet, 0).GetCardName();
        return name;
    }

    // The deck builder's cards on screen, with their quantities.
    static string DeckBuilderCards(DeckBuilder builder)
    {
        string cards = "";
        foreach (string row in new[] { "deckCards", "libraryCards" })
        {
            CardData data = (CardData)typeof(DeckBuilder).GetField(row, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(builder);
            cards += "[" + row.Replace("Cards", "") + "] " + string.Join(", ", data.cardObjs.Where(o => o.gameObject != null)
                .Select(o => CardName(o.gameObject.GetComponent<BasicCard>().cardNumberAndSet) + (o.quantity > 1 ? " x" + o.quantity : ""))) + "\n";
        }
        return cards;
    }

    // The deck builder's card of that name on screen: the one shown, else the library's, or with
    // "deck " before the name, the deck's. Elsewhere a card object on screen by its object's name
    // or its card's ("#N NAME": the Nth of that name).
    static GameObject FindShownCard(string name)
    {
        DeckBuilder builder = UnityEngine.Object.FindObjectOfType<DeckBuilder>();
        if (builder == null)
        {
            int n = Nth(ref name);
            return UnityEngine.Object.FindObjectsOfType<BasicCard>().Where(c => string.Equals(c.name, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(CardName(c.cardNumberAndSet), name, StringComparison.OrdinalIgnoreCase)).Select(c => c.gameObject).Skip(n - 1).FirstOrDefault();
        }
        bool inDeck = name.StartsWith("deck ", StringComparison.OrdinalIgnoreCase);
        Transform row = inDeck ? builder.DeckTransform : builder.LibraryTransform;
        name = inDeck ? name.Substring(5) : name;
        return UnityEngine.Object.FindObjectsOfType<BasicCard>()
            .Where(c => (c.transform.parent == Camera.main.transform || c.transform.parent == row) && string.Equals(CardName(c.cardNumberAndSet), name, StringComparison.OrdinalIgnoreCase))
            .OrderBy(c => c.transform.parent == row).Select(c => c.gameObject).FirstOrDefault();
    }

    // The cards on screen when they change: the deck builder's deck and library, else those laid
    // out on a page (the merchant's, the draft's) by the names a send reaches them with.
    static void ShowCards()
    {
        DeckBuilder builder = UnityEngine.Object.FindObjectOfType<DeckBuilder>();
        BasicCard[] page = new BasicCard[0];
        string cards;
        if (builder != null)
            cards = DeckBuilderCards(builder);
        else
        {
            page = UnityEngine.Object.FindObjectsOfType<BasicCard>().Where(c => c.name.StartsWith("Card ")).ToArray();
            cards = string.Join(", ", page.Select(c => c.name));
        }
        if (cards != shownCards && cards.Length > 0)
            Console.Write(builder != null ? cards : "[cards] " + string.Join(", ", page.Select(c => c.name + " " + CardName(c.cardNumberAndSet))) + "\n");
        shownCards = cards;
    }

    // Carries out one command; returns what it waits for, or null.
    static string Do(string command)
    {
        string[] words = command.Split(new[] { ' ' }, 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0].ToLowerInvariant())
        {
            case "press":
                GUI.pendingPress = rest;
                return "press " + rest;
            case "type":
                string[] nth = rest.Split(new[] { ' ' }, 2);
                bool numbered = nth[0].StartsWith("#") && int.TryParse(nth[0].Substring(1), out GUI.pendingTextField);
                if (!numbered) GUI.pendingTextField = 0;
                GUI.pendingText = !numbered ? rest : nth.Length > 1 ? nth[1] : "";
                return "type " + rest;
            case "send":
                string[] parts = rest.Split(new[] { ' ' }, 3);
                GameObject target = GameObject.Find(parts[0]);
                if (target == null && parts.Length > 2 && GameObject.Find(parts[0] + " " + parts[1]) != null)
                    parts = new[] { parts[0] + " " + parts[1] }.Concat(parts[2].Split(new[] { ' ' }, 2)).ToArray(); // a card: "Card 45"
                target = GameObject.Find(parts[0]);
                if (target == null || parts.Length < 2)
                    Console.WriteLine("(no object " + parts[0] + ")");
                else
                    target.SendMessage(parts[1], parts.Length > 2 ? parts[2] : null, SendMessageOptions.DontRequireReceiver);
                return null;
            case "click":
                if (rest.Length == 0 && GameObject.Find("Environment") != null)
                {
                    Click(GameObject.Find("Environment"));
                    return null;
                }
                pendingClick = rest;
                return "click " + rest;
            case "set":
                string[] field = rest.Split(new[] { ' ' }, 2);
                GameObject control = GameObject.Find(field[0]);
                string value = field.Length > 1 ? field[1] : "";
                if (control != null && control.GetComponent<UnityEngine.UI.InputField>() != null)
                    control.GetComponent<UnityEngine.UI.InputField>().text = value;
                else if (control != null && control.GetComponent<UnityEngine.UI.Toggle>() != null)
                    control.GetComponent<UnityEngine.UI.Toggle>().isOn = value == "on" || value == "true";
                else if (control != null && control.GetComponent<UnityEngine.UI.Slider>() != null)
                    control.GetComponent<UnityEngine.UI.Slider>().value = float.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
                else if (control != null && value.Split(',').Length == 3)
                {
                    // x,y,z: the object is dragged there
                    float[] xyz = value.Split(',').Select(v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                    control.transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
                }
                else
                    Console.WriteLine("(no input field, toggle or slider " + field[0] + ")");
                return null;
            case "quit":
                Application.Quit();
                return null;
            default:
                Console.WriteLine("(commands: press LABEL, send OBJECT MESSAGE [ARG], click [CARDNAME], type [#N] TEXT, set OBJECT VALUE, quit)");
                return null;
        }
    }

    // The mouse's part of a click on an object (its card objects are hidden, as nothing of them is shown).
    static void Click(GameObject target)
    {
        target.SendMessage("OnMouseDown", null, SendMessageOptions.DontRequireReceiver);
        target.SendMessage("OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
    }

    // The card of that name that can be played or targeted, else one of the player's, else the
    // opponent's ("#N NAME": the Nth of that name, in that order).
    static QuasaRelCard FindCard(string name)
    {
        List<QuasaRelCard> cards = new List<QuasaRelCard>(GameModel.gameData.highlightedCards);
        for (int side = 0; side < 2; side++)
        {
            for (int i = 0; i < GameModel.HandCount(side); i++) cards.Add(GameModel.GetHand(side, i));
            for (int i = 0; i < GameModel.AlliesCount(side); i++) cards.Add(GameModel.GetAlly(side, i));
            for (int i = 0; i < GameModel.ItemsCount(side); i++) cards.Add(GameModel.GetItem(side, i));
            cards.Add(GameModel.GetHero(side));
        }
        int n = Nth(ref name);
        return cards.Distinct().Where(c => c != null && string.Equals(c.GetCardName(), name, StringComparison.OrdinalIgnoreCase)).Skip(n - 1).FirstOrDefault();
    }

    // "#N NAME": N, and the name without it; a name alone: 1.
    static int Nth(ref string name)
    {
        int n, space = name.IndexOf(' ');
        if (!name.StartsWith("#") || space < 0 || !int.TryParse(name.Substring(1, space - 1), out n))
            return 1;
        name = name.Substring(space + 1);
        return Math.Max(n, 1);
    }
}
