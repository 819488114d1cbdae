// Stand-in for the game's server: the accounts (account.php), the news (news.php), the web API
// key (api.php), the password reset (customersupport.php: no mail is sent) and the asset index
// (/cards/): there is no art, so the index names only the card back the loading screen waits
// for, and every bundle is blank.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GameServer
{
    // A player's account; the other parts of the game keep their own of it beside.
    public partial class Account
    {
        public int id;
        public string login;
        public string passwordHash;
        public string name = string.Empty;
        public string apiKey = string.Empty;
        public int level = 1;
        public int exp;
        public int gold = STARTING_GOLD;
        public int crystals;
        public int rating = 1000;
        public List<int> library = new List<int>();
        public List<int> deck = new List<int>();
        public int deckSlot = 1;
        // The saved decks of each hero (QuasaRelCard.GetNormalizedHero), slot 1 first.
        public Dictionary<int, List<string>> savedDecks = new Dictionary<int, List<string>>();
        public DateTime dailyOpened = DateTime.MinValue;
        public int newsSeen;

        public const int STARTING_GOLD = 100;
    }

    public partial class Server
    {
        // Each news item: title#text#author#date.
        readonly List<string> news = new List<string>
        {
            "Welcome to QuasaRel#Build a deck, travel the world and challenge other players.#QuasaRel#" + DateTime.Now.ToString("yyyy-MM-dd"),
        };

        static readonly string[] maleNames = { "Aldric", "Borin", "Cedric", "Doran", "Eldon", "Faron", "Garrick", "Halvar" };
        static readonly string[] femaleNames = { "Aelira", "Brienne", "Celes", "Dalia", "Elowen", "Freya", "Gwyn", "Halia" };

        // The extra deck slots of a hero cost shadow crystals: slot 2, then slot 3.
        static readonly int[] slotCost = { 0, 0, 25, 50 };

        void AccountPages()
        {
            pages["account.php"] = AccountPage;
            pages["news.php"] = r => string.Join("\n", news);
            pages["api.php"] = ApiKey;
            pages["customersupport.php"] = r => "This server sends no mail, so a password cannot be reset here.";
        }

        string AccountPage(Request r)
        {
            Account a;
            switch (r["a"])
            {
            case "create":
                if (r["email"].Trim() == string.Empty || r["pw"] == string.Empty) throw new Refused("Please enter an email and a password.");
                if (accounts.ContainsKey(r["email"])) throw new Refused("An account with this email exists already.");
                a = new Account { id = accounts.Count + 1, login = r["email"].Trim(), passwordHash = r["pw"] };
                accounts[a.login] = a;
                return State(a);
            case "login":
                if (!accounts.TryGetValue(r["email"], out a)) throw new Refused("There is no account with this email.");
                if (a.passwordHash != r["pw"]) throw new Refused("Wrong password.");
                return State(a);
            case "login_kongregate":
                throw new Refused("Kongregate accounts cannot be checked by this server.");
            case "create_hero":
                return CreateHero(Player(r), r["name"].Trim(), r.Int("hero"));
            case "suggest_names":
                string[] names = r["male"] == "1" ? maleNames : femaleNames;
                List<string> free = names.Where(n => !accounts.Values.Any(o => o.name == n)).OrderBy(n => random.Next()).Take(3).ToList();
                return OK(free.Select(n => "suggestion=" + n).ToArray());
            case "status":
            case "daily_check":
                return State(Player(r));
            case "announcements":
                a = Player(r);
                List<string> unseen = news.Skip(a.newsSeen).Select(n => "announcement=" + n.Split('#')[0] + ": " + n.Split('#')[1]).ToList();
                a.newsSeen = news.Count;
                return OK(unseen.ToArray());
            case "campaigns":
                return Campaigns(Player(r));
            case "daily_open":
                return OpenDaily(Player(r));
            case "save_deck":
                return SaveDeck(Player(r), ToCards(r["deck"]), r.Int("slot"), r["load"] == "1");
            }
            throw new Refused("Unknown action " + r["a"]);
        }

        // The hero of the portrait chosen (1..10) and its starting deck, of the commons it may use:
        // two each of six allies, five abilities and four items. The library holds the deck and
        // two each of the next five commons.
        string CreateHero(Account a, string name, int portrait)
        {
            if (a.library.Count > 0) throw new Refused("This account has a hero already.");
            if (name == string.Empty) throw new Refused("Please enter a name for your hero.");
            if (accounts.Values.Any(o => o.name.Equals(name, StringComparison.OrdinalIgnoreCase))) throw new Refused("This name is taken.");
            if (portrait < 1 || portrait > 10) throw new Refused("Please choose a hero.");
            int hero = Cards.Hero(portrait);
            List<int> cards = Cards.Commons(hero, CardTypeEnum.Ally).Take(6)
                .Concat(Cards.Commons(hero, CardTypeEnum.Ability).Take(5))
                .Concat(Cards.Commons(hero, CardTypeEnum.Item).Take(4)).ToList();
            List<int> more = Cards.Commons(hero, CardTypeEnum.Ally).Skip(6).Take(2)
                .Concat(Cards.Commons(hero, CardTypeEnum.Ability).Skip(5).Take(2))
                .Concat(Cards.Commons(hero, CardTypeEnum.Item).Skip(4).Take(1)).ToList();
            a.name = name;
            a.deck = new List<int> { hero };
            foreach (int card in cards)
            {
                a.deck.Add(card);
                a.deck.Add(card);
            }
            a.library = new List<int>(a.deck);
            foreach (int card in more)
            {
                a.library.Add(card);
                a.library.Add(card);
            }
            a.deckSlot = 1;
            a.savedDecks[QuasaRelCard.GetNormalizedHero(a.deck, false)] = new List<string> { Csv(a.deck) };
            return State(a);
        }

        // Saves the deck in its hero's slot (a new slot is bought with crystals) and makes it the
        // active deck; load: a saved deck is made active again.
        string SaveDeck(Account a, List<int> deck, int slot, bool load)
        {
            CheckDeck(deck, a.library, "Your library does not hold the cards of this deck.");
            int hero = QuasaRelCard.GetNormalizedHero(deck, false);
            List<string> slots;
            if (!a.savedDecks.TryGetValue(hero, out slots))
            {
                a.savedDecks[hero] = slots = new List<string>();
            }
            if (slot < 1 || slot > 3 || slot > slots.Count + 1) throw new Refused("This deck slot is not open.");
            if (!load)
            {
                if (slot > slots.Count)
                {
                    if (a.crystals < slotCost[slot]) throw new Refused("You do not have enough Shadow Crystals.");
                    a.crystals -= slotCost[slot];
                    slots.Add(string.Empty);
                }
                slots[slot - 1] = Csv(deck);
            }
            a.deck = deck;
            a.deckSlot = slot;
            return State(a);
        }

        // The player's state, as GameManager reads it.
        string State(Account a)
        {
            return OK(
                "id=" + a.id,
                "name=" + a.name,
                "level=" + a.level,
                "exp=" + a.exp,
                "money=" + a.gold,
                "crystals=" + a.crystals,
                "rating=" + a.rating,
                "deck=" + Csv(a.deck),
                "deckid=" + a.deckSlot,
                "library=" + Csv(a.library),
                "saveddecks=" + string.Join("#", a.savedDecks.Values.SelectMany(s => s)),
                "campaign=" + Csv(a.campaignStars),
                "unopened=" + Csv(a.unopened),
                "dailyreward=" + (a.library.Count > 0 && a.dailyOpened.Date != DateTime.Today ? "1" : "0"),
                "unread=" + a.inbox.Count(m => !m.read),
                "apikey=" + a.apiKey);
        }

        // A new web API key for the account, as JSON {ResultCode, Message}.
        string ApiKey(Request r)
        {
            Account a;
            try
            {
                a = Player(r);
            }
            catch (Refused e)
            {
                return "{\"ResultCode\": 0, \"Message\": \"" + e.Message + "\"}";
            }
            a.apiKey = Guid.NewGuid().ToString("N");
            return "{\"ResultCode\": 1, \"Message\": \"" + a.apiKey + "\"}";
        }

        static byte[] Asset(string path)
        {
            if (path.StartsWith("assets") && path.EndsWith(".txt"))
            {
                return Encoding.UTF8.GetBytes("back000,1,0\n");
            }
            return new byte[0];
        }
    }
}
