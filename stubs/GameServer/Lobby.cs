// Stand-in for the game's server: the lobby (lobby.php) - the games open, being played and
// played, each with its players, decks and history of moves, which each side adds to and polls -
// and the meltdown packs (iap.php random4packs): four packs opened for a sealed deck.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    // A multiplayer game: waiting for its second player, drafting (a meltdown game's second player
    // builds a deck), playing, finished.
    public class Game
    {
        public int id;
        public string type = "normal";
        public bool rated;
        public string pw = string.Empty;
        public Account player1;
        public Account player2;
        public string deck1 = string.Empty;
        public string deck2 = string.Empty;
        public string state = "waiting";
        public string victor = string.Empty;
        public string history = string.Empty;
        public int round; // a tournament game's round
        public DateTime created = DateTime.Now;
        public Dictionary<Account, DateTime> seen = new Dictionary<Account, DateTime>();
        public List<Account> paid = new List<Account>(); // the players whose result match.php counted

        public bool Has(Account a)
        {
            return a == player1 || a == player2;
        }
    }

    public partial class Account
    {
        // The cards of the meltdown packs last opened: a sealed deck is made of them.
        public List<int> meltdownCards = new List<int>();
    }

    public partial class Server
    {
        readonly List<Game> games = new List<Game>();
        int lastGameId;

        // A waiting game whose player has not been seen for this long is closed; an opponent
        // not seen for this long is shown as disconnected.
        const int GAME_TIMEOUT_SECONDS = 90;
        const int DISCONNECTED_SECONDS = 15;
        const int PACK_SIZE = 15;
        const int RATING_CHANGE = 10;

        partial void LobbyPages()
        {
            pages["lobby.php"] = LobbyPage;
            TournamentPages();
            Func<Request, string> other;
            pages.TryGetValue("iap.php", out other);
            pages["iap.php"] = r => r.form.ContainsKey("random4packs") ? RandomPacks(r) : other != null ? other(r) : "Unknown page iap.php";
        }

        partial void TournamentPages();

        string LobbyPage(Request r)
        {
            // The game's mode is read as the whole answer.
            if (r["a"] == "game_mode")
            {
                Game g = games.FirstOrDefault(x => x.id == r.Int("game_id"));
                return g == null ? "normal" : g.type;
            }
            Account a = Player(r);
            games.RemoveAll(x => x.state == "waiting" && (DateTime.Now - x.seen[x.player1]).TotalSeconds > GAME_TIMEOUT_SECONDS);
            switch (r["a"])
            {
            case "list":
                return OK(games.Where(g => r["search"] == string.Empty || Named(g, r["search"])).OrderByDescending(g => g.id).Take(50)
                    .Select(g => "game=" + string.Join(";;;", g.id, g.state, Name(g.player1), Rating(g.player1), Name(g.player2), Rating(g.player2), g.victor,
                        Age(g.created), g.pw != string.Empty ? "1" : "0", g.type, Hero(g.deck1), Hero(g.deck2), g.rated ? "1" : "0")).ToArray());
            case "create":
                return Match(Open(a, "normal", false, r["pw"], Csv(a.deck)), a);
            case "create_meltdown":
                return Match(Open(a, "meltdown", false, r["pw"], SealedDeck(a, r["deck"])), a);
            case "quick":
                Game waiting = games.FirstOrDefault(g => g.state == "waiting" && g.rated && g.pw == string.Empty && g.player1 != a);
                if (waiting == null)
                {
                    return Match(Open(a, "normal", true, string.Empty, Csv(a.deck)), a);
                }
                return Join(a, waiting, string.Empty);
            case "join":
                return Join(a, Find(r), r["pw"]);
            case "send_draft_deck":
                Game drafting = Find(r);
                if (drafting.player2 != a || drafting.state != "drafting") throw new Refused("This game does not wait for your deck.");
                drafting.deck2 = SealedDeck(a, r["deck"]);
                drafting.state = "playing";
                return Match(drafting, a);
            case "leave":
                Leave(a, Find(r));
                return OK();
            case "ping":
                return Match(Find(r), a);
            case "exist":
                if (Find(r).state == "finished") throw new Refused("This game is over.");
                return OK();
            case "move":
                return Move(a, Find(r), r["cmd"], r.Int("at"));
            case "end":
                return End(a, Find(r), r["victor"]);
            }
            throw new Refused("Unknown action " + r["a"]);
        }

        Game Find(Request r)
        {
            Game g = games.FirstOrDefault(x => x.id == r.Int("game_id"));
            if (g == null) throw new Refused("This game is no longer open.");
            return g;
        }

        Game Open(Account a, string type, bool rated, string pw, string deck)
        {
            if (a.deck.Count == 0) throw new Refused("You need a deck to play.");
            Game g = new Game { id = ++lastGameId, type = type, rated = rated, pw = pw, player1 = a, deck1 = deck };
            g.seen[a] = DateTime.Now;
            games.Add(g);
            return g;
        }

        // The second player joins a waiting game; a player comes back to their own game; a
        // finished game is watched.
        string Join(Account a, Game g, string pw)
        {
            if (g.state == "waiting" && !g.Has(a))
            {
                if (pw != g.pw) throw new Refused("Wrong password.");
                if (a.deck.Count == 0) throw new Refused("You need a deck to play.");
                g.player2 = a;
                g.state = g.type == "meltdown" ? "drafting" : "playing";
                g.deck2 = g.type == "meltdown" ? string.Empty : Csv(a.deck);
            }
            else if (g.state != "finished" && !g.Has(a))
            {
                throw new Refused("This game has two players already.");
            }
            return Match(g, a);
        }

        // A player who leaves an open game closes it, and leaves a game being played to the other.
        void Leave(Account a, Game g)
        {
            if (!g.Has(a) || g.state == "finished") return;
            if (g.player2 == null)
            {
                games.Remove(g);
                return;
            }
            Finish(g, Name(a == g.player1 ? g.player2 : g.player1));
        }

        // A move goes at its place in the history; a move sent again is kept once.
        string Move(Account a, Game g, string cmd, int at)
        {
            if (!g.Has(a) || g.state != "playing") throw new Refused("You are not playing this game.");
            if (cmd.Length != 2) throw new Refused("Bad move.");
            if (at > g.history.Length) throw new Refused("A move is missing before this one.");
            if (at == g.history.Length)
            {
                g.history += cmd;
            }
            return Match(g, a);
        }

        // Each side tells the result its match came to; the first one told stands.
        string End(Account a, Game g, string victor)
        {
            if (!g.Has(a)) throw new Refused("You are not playing this game.");
            if (victor != "DRAW" && victor != Name(g.player1) && victor != Name(g.player2)) throw new Refused("Unknown winner.");
            if (g.state != "finished")
            {
                Finish(g, victor);
            }
            return Match(g, a);
        }

        void Finish(Game g, string victor)
        {
            g.state = "finished";
            g.victor = victor;
            if (g.rated && victor != "DRAW")
            {
                Account winner = victor == Name(g.player1) ? g.player1 : g.player2;
                Account loser = winner == g.player1 ? g.player2 : g.player1;
                winner.rating += RATING_CHANGE;
                loser.rating -= RATING_CHANGE;
            }
            TournamentGameOver(g);
        }

        partial void TournamentGameOver(Game g);

        // The game's state as the player sees it; while it is played, the opponent's time away.
        string Match(Game g, Account a)
        {
            g.seen[a] = DateTime.Now;
            Account opponent = a == g.player1 ? g.player2 : g.player1;
            DateTime last;
            int away = opponent != null && g.Has(a) && g.state == "playing" && g.seen.TryGetValue(opponent, out last) ? (int)(DateTime.Now - last).TotalSeconds : 0;
            return OK("mid=" + g.id, "name1=" + Name(g.player1), "name2=" + Name(g.player2), "state=" + g.state, "victor=" + g.victor,
                "history=" + g.history, "deck1=" + g.deck1, "deck2=" + g.deck2, "disconnected=" + (away > DISCONNECTED_SECONDS ? away : 0));
        }

        static string Name(Account a)
        {
            return a == null ? string.Empty : a.name;
        }

        static string Rating(Account a)
        {
            return a == null ? string.Empty : a.rating.ToString();
        }

        static bool Named(Game g, string search)
        {
            return Name(g.player1).IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0 || Name(g.player2).IndexOf(search, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        static string Hero(string deck)
        {
            return deck.Split(',')[0];
        }

        static string Age(DateTime created)
        {
            TimeSpan age = DateTime.Now - created;
            return age.TotalMinutes < 1 ? "now" : age.TotalHours < 1 ? (int)age.TotalMinutes + "m" : age.TotalDays < 1 ? (int)age.TotalHours + "h" : (int)age.TotalDays + "d";
        }

        // A sealed deck: a hero first, then cards, all of the packs the player opened.
        string SealedDeck(Account a, string deck)
        {
            List<int> cards = ToCards(deck);
            CheckDeck(cards, a.meltdownCards, "Your packs do not hold the cards of this deck.");
            return Csv(cards);
        }

        // random4packs: the number of packs of each set (Fates, Prophecies, Crystals), as
        // "sf#dp#cotc" or three digits; other than four packs in all, four of any set. Each pack
        // is its cards, the last one a hero; the answer is the packs, '#'-separated.
        string RandomPacks(Request r)
        {
            Account a = Player(r);
            string[] counts = r["random4packs"].Contains("#") ? r["random4packs"].Split('#') : r["random4packs"].Select(c => c.ToString()).ToArray();
            List<CardSet> sets = new List<CardSet>();
            CardSet[] order = { CardSet.Fates, CardSet.Prophecies, CardSet.Crystals };
            for (int i = 0; i < order.Length && i < counts.Length; i++)
            {
                int n;
                int.TryParse(counts[i], out n);
                sets.AddRange(Enumerable.Repeat(order[i], Math.Max(0, n)));
            }
            if (sets.Count != 4)
            {
                sets = Enumerable.Range(0, 4).Select(i => order[random.Next(order.Length)]).ToList();
            }
            List<List<int>> packs = sets.Select(OpenPack).ToList();
            a.meltdownCards = packs.SelectMany(p => p).ToList();
            return string.Join("#", packs.Select(Csv));
        }

        List<int> OpenPack(CardSet set)
        {
            List<Card> ofSet = Cards.all.Where(c => c.set == set).ToList();
            // a hero to the client's card info too, which the deck builder and the draft read
            Func<Card, bool> hero = c => c.type == CardTypeEnum.Hero && QuasaRelCard.GetCardInfo(c.number).cardType == CardTypeEnum.Hero;
            List<Card> heroes = ofSet.Where(hero).ToList();
            if (heroes.Count == 0) heroes = Cards.all.Where(hero).ToList();
            List<Card> others = ofSet.Where(c => c.type != CardTypeEnum.Hero).ToList();
            List<int> pack = Enumerable.Range(0, PACK_SIZE - 1).Select(i => others[random.Next(others.Count)].number).ToList();
            pack.Add(heroes[random.Next(heroes.Count)].number);
            return pack;
        }
    }
}
