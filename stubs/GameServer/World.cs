// Stand-in for the game's server: the world map's quests (world.php), the end of a match and its
// rewards (match.php), the campaign's missions and the daily chest (account.php's campaigns and
// daily_open). A quest or a mission is a match against a deck of the registry's cards; each
// account keeps its quests, the stars won on each mission and the day its chest was opened.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace GameServer
{
    public class Quest
    {
        public int id;
        public int hero;
        public List<int> deck;
        public int gold;
        public int xp;
    }

    public partial class Account
    {
        public List<Quest> quests = new List<Quest>();
        // The stars won on each mission of the campaign played so far, mission 1 first.
        public List<int> campaignStars = new List<int>();
    }

    public partial class Server
    {
        const int QUESTS = 3;     // on the map at a time; the map has 8 places, one for the chest
        const int MISSIONS = 5;   // in the campaign, each played for one, two and three stars
        const int AI_MATCH = 999; // the qid of a match against the AI from the deck builder
        // Quest ids start above the AI match's; a mission's id is mission * 10 + star.
        int nextQuestId = AI_MATCH + 1;

        // Gold and experience for a match that is no quest or mission won.
        static readonly Dictionary<string, int[]> matchRewards = new Dictionary<string, int[]>
        {
            { "victory", new[] { 10, 20 } },
            { "draw", new[] { 5, 10 } },
            { "defeat", new[] { 2, 5 } },
        };

        // What each mission's enemy says before the battle, by star.
        static readonly string[] missionWords =
        {
            "You have come far, but this is where your journey ends.",
            "Back again? This time I will not hold back.",
            "Face me at my full strength, if you dare.",
        };

        partial void WorldPages()
        {
            pages["world.php"] = World;
            pages["match.php"] = MatchResult;
        }

        // The heroes of quests and missions: those the world map has names for (1-20) that have
        // a deck of commons.
        static List<int> Heroes()
        {
            return Cards.all.Where(c => c.type == CardTypeEnum.Hero && c.number <= 20 && Deck(c.number, RarityEnum.Common, new Random()).Count == 31)
                .Select(c => c.number).ToList();
        }

        static string HeroName(int hero)
        {
            return new QuasaRelCard(hero, 0).GetCardName();
        }

        // The hero and two each of fifteen allies, abilities and items it may use, of rarities up
        // to the highest given.
        static List<int> Deck(int hero, RarityEnum highest, Random random)
        {
            List<int> deck = new List<int> { hero };
            foreach (Card card in Cards.all.Where(c => (c.type == CardTypeEnum.Ally || c.type == CardTypeEnum.Ability || c.type == CardTypeEnum.Item)
                && c.rarity <= highest && Cards.Usable(hero, c.number)).OrderBy(c => random.Next()).Take(15))
            {
                deck.Add(card.number);
                deck.Add(card.number);
            }
            return deck;
        }

        // world.php: "OK", the number of quests, then 7 lines each: id, title, text, hero, deck,
        // gold, experience. A quest won makes room for a new one.
        string World(Request r)
        {
            Account a = Player(r);
            if (a.library.Count == 0) throw new Refused("Please choose a hero first.");
            List<int> heroes = Heroes();
            while (a.quests.Count < QUESTS)
            {
                int hero = heroes[random.Next(heroes.Count)];
                a.quests.Add(new Quest { id = nextQuestId++, hero = hero, deck = Deck(hero, RarityEnum.Uncommon, random), gold = 20 + 5 * random.Next(9), xp = 15 + 5 * random.Next(6) });
            }
            StringBuilder reply = new StringBuilder("OK\n" + a.quests.Count + "\n");
            foreach (Quest q in a.quests)
            {
                string name = HeroName(q.hero);
                reply.Append(q.id).Append('\n')
                    .Append("A challenge from ").Append(name).Append('\n')
                    .Append(name).Append(" waits here with a deck of ").Append(q.deck.Count - 1).Append(" cards. Win the duel and the bounty is yours.\n")
                    .Append(q.hero).Append('\n')
                    .Append(Csv(q.deck)).Append('\n')
                    .Append(q.gold).Append('\n')
                    .Append(q.xp).Append('\n');
            }
            return reply.ToString();
        }

        // A mission's gold and experience.
        static int[] MissionReward(int mission, int star)
        {
            return new[] { 10 * mission + 20 * star, 10 * mission + 25 * star };
        }

        // The stars won on the mission so far, or -1 while it is not open.
        static int Stars(Account a, int mission)
        {
            return mission <= a.campaignStars.Count ? a.campaignStars[mission - 1] : mission == a.campaignStars.Count + 1 ? 0 : -1;
        }

        // account.php campaigns: every mission at every star, as
        // mission=id;;;map;;;mission;;;star;;;x;;;y;;;deck;;;name;;;objective;;;background;;;dialog;;;setup;;;condition;;;reward;;;completed
        // and the player's stars (campaign=); the missions are the same for every player.
        string Campaigns(Account a)
        {
            List<string> lines = new List<string>();
            List<int> heroes = Heroes();
            for (int mission = 1; mission <= MISSIONS; mission++)
            {
                int hero = heroes[(mission - 1) % heroes.Count];
                string name = HeroName(hero);
                for (int star = 1; star <= 3; star++)
                {
                    List<int> deck = Deck(hero, (RarityEnum)(star - 1), new Random(mission * 10 + star));
                    lines.Add("mission=" + string.Join(";;;", mission * 10 + star, "Balor", mission, star, mission * 100, 0, Csv(deck),
                        "Mission " + mission + ": " + name, "Defeat " + name + (star > 1 ? " at " + star + " stars" : string.Empty),
                        "se201", name + ": " + missionWords[star - 1], string.Empty, string.Empty,
                        MissionReward(mission, star)[0] + "g," + MissionReward(mission, star)[1] + "xp", Stars(a, mission) >= star ? "1" : "0"));
                }
            }
            lines.Add("campaign=" + Csv(a.campaignStars));
            return OK(lines.ToArray());
        }

        // match.php a=result: the match's gold and experience (a level is passed at
        // GameManager.ExpForNextLevel), once a lobby game for each of its players; a quest won
        // pays its bounty and goes, a mission won pays its reward and earns its star. The
        // player's state comes back.
        string MatchResult(Request r)
        {
            Account a = Player(r);
            int[] reward;
            if (!matchRewards.TryGetValue(r["result"], out reward)) throw new Refused("Unknown match result " + r["result"] + ".");
            int gold = reward[0], xp = reward[1];
            int qid = r.Int("qid");
            bool won = r["result"] == "victory";
            if (r.Int("mid") != 0)
            {
                Game g = games.FirstOrDefault(x => x.id == r.Int("mid"));
                if (g == null || (g.player1 != a && g.player2 != a)) throw new Refused("You did not play this game.");
                if (g.paid.Contains(a)) throw new Refused("This game's result has been counted already.");
                g.paid.Add(a);
            }
            if (r.Int("mid") == 0 && qid != 0 && qid != AI_MATCH)
            {
                Quest quest = a.quests.FirstOrDefault(q => q.id == qid);
                int mission = qid / 10, star = qid % 10;
                if (quest != null)
                {
                    if (won)
                    {
                        gold = quest.gold;
                        xp = quest.xp;
                        a.quests.Remove(quest);
                    }
                }
                else if (mission >= 1 && mission <= MISSIONS && star >= 1 && star <= 3)
                {
                    if (Stars(a, mission) < 0 || star > Stars(a, mission) + 1) throw new Refused("This mission is not open yet.");
                    if (won)
                    {
                        gold = MissionReward(mission, star)[0];
                        xp = MissionReward(mission, star)[1];
                        if (mission > a.campaignStars.Count) a.campaignStars.Add(0);
                        a.campaignStars[mission - 1] = Math.Max(star, a.campaignStars[mission - 1]);
                    }
                }
                else
                {
                    throw new Refused("There is no such quest.");
                }
            }
            a.gold += gold;
            a.exp += xp;
            while (a.exp >= GameManager.ExpForNextLevel(a.level)) a.level++;
            return State(a);
        }

        // account.php daily_open: once a day, a card the player's hero may use joins the library
        // (dailycard=).
        string OpenDaily(Account a)
        {
            if (a.library.Count == 0) throw new Refused("Please choose a hero first.");
            if (a.dailyOpened.Date == DateTime.Today) throw new Refused("You have opened today's chest already. Come back tomorrow!");
            List<Card> cards = Cards.all.Where(c => c.type != CardTypeEnum.Hero && Cards.Usable(a.deck[0], c.number)).ToList();
            int card = cards[random.Next(cards.Count)].number;
            a.library.Add(card);
            a.dailyOpened = DateTime.Now;
            return State(a) + "dailycard=" + card + "\n";
        }
    }
}
