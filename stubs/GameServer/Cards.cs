// Stand-in for the game's server: the cards it deals, read off the client's card registry
// (CardRegistry, QuasaRelCard) rather than kept a second time.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public class Card
    {
        public int number;
        public CardTypeEnum type;
        public RarityEnum rarity;
        public CardSet set;
        public UsableBy usableBy;
    }

    public static class Cards
    {
        public static List<Card> all = new List<Card>();

        // The classes of the ten heroes a new player chooses from, two portraits each.
        static readonly UsableBy[] heroClasses = { UsableBy.Warrior, UsableBy.Hunter, UsableBy.Mage, UsableBy.Priest, UsableBy.Rogue };

        public static void Load()
        {
            lock (all)
            {
                if (all.Count > 0) return;
                foreach (string name in CardRegistry.cards.Keys)
                {
                    int n = int.Parse(name.Substring(2));
                    int number = name.StartsWith("ex") ? 10000 + n : name.StartsWith("sf") ? 20000 + n : name.StartsWith("ll") ? 30000 + n : n;
                    // se300 is a dummy hero (cost 99, shown as the card back) that no one is dealt
                    if (number == 300) continue;
                    QuasaRelCard card = new QuasaRelCard(number, 0);
                    all.Add(new Card { number = number, type = card.cardType, rarity = card.rarity, set = card.cardSet, usableBy = card.usableBy });
                }
                all.Sort((a, b) => a.number.CompareTo(b.number));
            }
        }

        public static Card Find(int number)
        {
            return all.FirstOrDefault(c => c.number == QuasaRelCard.GetNormalizedCardNumber(number));
        }

        public static bool Usable(int hero, int card)
        {
            return QuasaRelCard.CheckCard(hero, card) == 1;
        }

        // The hero card of portrait 1..10: a warrior, hunter, mage, priest or rogue.
        public static int Hero(int portrait)
        {
            UsableBy heroClass = heroClasses[(portrait - 1) / 2];
            List<Card> heroes = all.Where(c => c.type == CardTypeEnum.Hero && (c.usableBy & heroClass) == heroClass).ToList();
            return heroes[(portrait - 1) % 2 % heroes.Count].number;
        }

        // The hero's common cards of a type that it may use, by number.
        public static IEnumerable<int> Commons(int hero, CardTypeEnum type)
        {
            return all.Where(c => c.type == type && c.rarity == RarityEnum.Common && Usable(hero, c.number)).Select(c => c.number);
        }
    }
}
