// Stand-in for the game's server: tournaments (tournament.php). Players join one of a type
// (normal, meltdown: sealed decks of four packs each, draft: the players take cards from shared
// packs) and size; once it is full each chooses a deck, then the games of each round are played
// as lobby games, the winners meeting in the next round until one is the champion.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public class Tour
    {
        public int id;
        public string type = "normal";
        public int size = 4;
        public string pw = string.Empty;
        public string state = "waiting";
        public int round;
        public string champion = string.Empty;
        public List<Account> players = new List<Account>();
        public Dictionary<Account, string> decks = new Dictionary<Account, string>();
        // meltdown: each player's packs; draft: the packs all draw from
        public Dictionary<Account, List<List<int>>> packs = new Dictionary<Account, List<List<int>>>();
        public List<List<int>> draftPacks = new List<List<int>>();
        public List<Game> games = new List<Game>();
    }

    public partial class Account
    {
        public List<string> notifications = new List<string>();
    }

    public partial class Server
    {
        readonly List<Tour> tours = new List<Tour>();

        const int DRAFT_PACKS_PER_PLAYER = 3;

        partial void TournamentPages()
        {
            pages["tournament.php"] = TournamentPage;
        }

        string TournamentPage(Request r)
        {
            Account a = Player(r);
            if (r["a"] == "join")
            {
                return JoinTour(a, r["type"] == string.Empty ? "normal" : r["type"], r.Int("size") == 8 ? 8 : 4, r["pw"]);
            }
            Tour t = tours.FirstOrDefault(x => x.id == r.Int("tour_id"));
            if (t == null || !t.players.Contains(a)) throw new Refused("You are not in this tournament.");
            switch (r["a"])
            {
            // read as the whole answer, as are the tournament's packs and players
            case "game_mode":
                return t.type;
            case "get_tour_info":
                string packs = t.type == "draft" ? string.Join("#", t.draftPacks.Select(Csv))
                    : string.Join("&&&", t.players.Select(p => t.packs.ContainsKey(p) ? string.Join("#", t.packs[p].Select(Csv)) : string.Empty));
                return packs + "\n" + string.Join("#", t.players.Select(p => p.id + ":" + p.name));
            case "choose_deck":
                if (t.state != "choosing") throw new Refused("The tournament does not wait for decks.");
                t.decks[a] = TourDeck(t, a, ToCards(r["deck"]));
                if (t.decks.Count == t.players.Count)
                {
                    NextRound(t, t.players);
                }
                return OK();
            case "update":
                Game mine = t.games.LastOrDefault(g => g.Has(a));
                List<string> lines = new List<string> { "id=" + t.id, "state=" + t.state, "size=" + t.size, "cursize=" + t.players.Count, "round=" + t.round,
                    "champion=" + t.champion, "type=" + t.type, "lobby_id=" + (mine == null ? 0 : mine.id) };
                lines.AddRange(t.games.Where(g => g.round == t.round).Select(g => "game=" + string.Join(";;;", g.player1.id, g.player2.id, g.state == "finished" ? "finished" : "waiting", g.id)));
                return OK(lines.ToArray());
            case "notifications":
                List<string> news = a.notifications.Select(n => "notification=" + n).ToList();
                a.notifications.Clear();
                return OK(news.ToArray());
            case "leave":
                if (t.state == "waiting")
                {
                    t.players.Remove(a);
                }
                else
                {
                    foreach (Game g in t.games.Where(g => g.Has(a) && g.state != "finished").ToList()) Leave(a, g);
                }
                return OK();
            }
            throw new Refused("Unknown action " + r["a"]);
        }

        // The player joins an open tournament of the type and size, or opens one; a full one
        // deals its packs and waits for the decks.
        string JoinTour(Account a, string type, int size, string pw)
        {
            if (type != "normal" && type != "meltdown" && type != "draft") throw new Refused("Unknown tournament type.");
            Tour t = tours.FirstOrDefault(x => x.state == "waiting" && x.type == type && x.size == size && x.pw == pw && !x.players.Contains(a));
            if (t == null)
            {
                t = new Tour { id = tours.Count + 1, type = type, size = size, pw = pw };
                tours.Add(t);
            }
            t.players.Add(a);
            if (t.players.Count == t.size)
            {
                t.state = "choosing";
                CardSet[] sets = { CardSet.Fates, CardSet.Prophecies, CardSet.Crystals };
                for (int i = 0; type == "draft" && i < size * DRAFT_PACKS_PER_PLAYER; i++)
                {
                    t.draftPacks.Add(OpenPack(sets[random.Next(sets.Length)]));
                }
                foreach (Account p in t.players.Where(p => type == "meltdown"))
                {
                    t.packs[p] = Enumerable.Range(0, 4).Select(i => OpenPack(sets[random.Next(sets.Length)])).ToList();
                }
                foreach (Account p in t.players)
                {
                    p.notifications.Add("Your tournament has " + size + " players: choose your deck.");
                }
            }
            return OK("id=" + t.id, "state=" + t.state, "type=" + t.type);
        }

        // The deck starts with a hero; its cards are of the player's library (normal), packs
        // (meltdown) or the tournament's packs (draft).
        string TourDeck(Tour t, Account a, List<int> deck)
        {
            List<int> pool = t.type == "draft" ? t.draftPacks.SelectMany(p => p).ToList() : t.type == "meltdown" ? t.packs[a].SelectMany(p => p).ToList() : a.library;
            CheckDeck(deck, pool, "This deck holds cards that are not yours to play here.");
            return Csv(deck);
        }

        // The players left meet two by two in lobby games of the next round.
        void NextRound(Tour t, List<Account> left)
        {
            t.state = "playing";
            t.round++;
            for (int i = 0; i + 1 < left.Count; i += 2)
            {
                Game g = new Game { id = ++lastGameId, type = "tournament", pw = t.pw, player1 = left[i], player2 = left[i + 1], deck1 = t.decks[left[i]],
                    deck2 = t.decks[left[i + 1]], state = "playing", round = t.round };
                g.seen[left[i]] = g.seen[left[i + 1]] = DateTime.Now;
                games.Add(g);
                t.games.Add(g);
                left[i].notifications.Add("Round " + t.round + ": your game against " + left[i + 1].name + " is ready.");
                left[i + 1].notifications.Add("Round " + t.round + ": your game against " + left[i].name + " is ready.");
            }
        }

        // A tournament game is over: when the round's games all are, the winners go on.
        partial void TournamentGameOver(Game g)
        {
            Tour t = tours.FirstOrDefault(x => x.games.Contains(g));
            if (t == null || t.games.Any(x => x.round == t.round && x.state != "finished")) return;
            List<Account> winners = t.games.Where(x => x.round == t.round)
                .Select(x => x.victor == Name(x.player2) ? x.player2 : x.player1).ToList();
            if (winners.Count > 1)
            {
                NextRound(t, winners);
                return;
            }
            t.state = "finished";
            t.champion = winners[0].name;
            foreach (Account p in t.players)
            {
                p.notifications.Add(t.champion + " is the champion of the tournament.");
            }
        }
    }
}
