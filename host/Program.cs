// The start: does Unity's part and no more. It loads the scene named on the command line
// (default: the Preloader, then Login) - a scene here is the screen class it holds - follows
// the scene loads the game asks for, and runs frames. It does the user's part too, from
// standard input, one command a line:
//   press LABEL            the next GUI button or toggle drawn with that text is pressed
//   send OBJECT MESSAGE [ARG]  SendMessage to a named GameObject, as a click or a uGUI button would
//   click [CARDNAME]       the card, once in play or in hand, is clicked (Gameplay.CardClick);
//                          no name: the table is
//   type [#N] TEXT         the next text field drawn (the Nth drawn together) gets this text
//   set OBJECT VALUE       the uGUI InputField (its text), Toggle (on/off) or Slider on that object
//   quit
// Each frame it prints the labels of the buttons drawn and the uGUI texts shown when they change.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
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
        { "WorldMap", new[] { typeof(WorldMap) } },
        { "DailyReward", new[] { typeof(DailyReward) } },
        { "VideoReward", new[] { typeof(VideoReward) } },
        { "Merchant", new[] { typeof(Merchant), typeof(Bid), typeof(BasicCardObjectFactory), typeof(UnibillManager) } },
        { "DeckBuilder", new[] { typeof(DeckBuilder) } },
        { "Lobby", new[] { typeof(Lobby) } },
        { "MeltdownSelect", new[] { typeof(MeltdownPackManager) } },
        { "MessageSystem", new[] { typeof(Message) } },
        { "Tournaments", new[] { typeof(Tournament) } },
        { "DraftMode", new[] { typeof(DraftMode) } },
        { "Menu", new[] { typeof(Menu) } },
        { "Gameplay", new[] { typeof(Gameplay) } },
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
    };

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
        Load(preloading ? "Preloader" : args[0]);

        string waitingFor = null;
        int waitFrames = 0, frame = 0;
        string shownButtons = "";
        while (!Application.quitRequested)
        {
            if (pendingClick != null && Gameplay.Instance != null && FindCard(pendingClick) != null)
            {
                Gameplay.Instance.CardClick(FindCard(pendingClick));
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
            string buttons = string.Join(" | ", GUI.drawnLabels.Distinct());
            if (buttons != shownButtons && buttons.Length > 0)
                Console.WriteLine("[buttons] " + buttons);
            shownButtons = buttons;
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

    // The cards laid out on a page (the merchant's), by the names a send reaches them with.
    static void ShowCards()
    {
        BasicCard[] shown = UnityEngine.Object.FindObjectsOfType<BasicCard>().Where(c => c.name.StartsWith("Card ")).ToArray();
        string cards = string.Join(", ", shown.Select(c => c.name));
        if (cards != shownCards && cards.Length > 0)
            Console.WriteLine("[cards] " + string.Join(", ", shown.Select(c => c.name + " " + new QuasaRelCard(c.cardNumberAndSet, 0).GetCardName())));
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
                string[] numbered = rest.Split(new[] { ' ' }, 2);
                int fieldNumber;
                GUI.pendingTextField = numbered.Length > 1 && numbered[0].StartsWith("#") && int.TryParse(numbered[0].Substring(1), out fieldNumber) ? fieldNumber - 1 : 0;
                GUI.pendingText = GUI.pendingTextField > 0 ? numbered[1] : rest;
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
                if (rest.Length == 0 && Gameplay.Instance != null)
                {
                    Gameplay.Instance.CardClick(null);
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
                else
                    Console.WriteLine("(no input field, toggle or slider " + field[0] + ")");
                return null;
            case "quit":
                Application.Quit();
                return null;
            default:
                Console.WriteLine("(commands: press LABEL, send OBJECT MESSAGE [ARG], click [CARDNAME], type TEXT, set OBJECT VALUE, quit)");
                return null;
        }
    }

    // The card of that name that can be played or targeted, else one of the player's, else the opponent's.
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
        return cards.FirstOrDefault(c => c != null && string.Equals(c.GetCardName(), name, StringComparison.OrdinalIgnoreCase));
    }
}
