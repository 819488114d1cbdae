// Stand-in for the game's server: the merchant (merchant.php: its stock of the registry's cards,
// bought and sold for gold; packs, decks, sleeves and playmats bought with shadow crystals, or
// opened when owned), the list of sleeves and playmats (iap.php), the player's award line
// (award.php) and the auction house (auction.php: buy and sell orders of cards between players).
// No store purchase is ever validated, so nothing here grants shadow crystals.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace GameServer
{
    public partial class Account
    {
        // Unopened boosters: Call of the Crystals, Dark Prophecies, Shattered Fates, Lost Lands,
        // premium and prize packs. A new player has one Call of the Crystals booster to open.
        public int[] unopened = { 1, 0, 0, 0, 0, 0 };
    }

    // A buy or sell order of the auction house.
    public class Order
    {
        public int id;
        public Account player;
        public int card;
        public int qty;
        public int price;
        public decimal expire;
        public bool isBuy;
        public bool done;
        public DateTime timeStart;
        public DateTime timeEnd;

        public bool Open { get { return !done && qty > 0 && timeEnd > DateTime.Now; } }
    }

    public partial class Server
    {
        // The merchant's stock and price of each card, by rarity; a card sold to it fetches half.
        readonly Dictionary<int, int> stock = new Dictionary<int, int>();
        static readonly Dictionary<RarityEnum, int[]> stockAndPrice = new Dictionary<RarityEnum, int[]>
        {
            { RarityEnum.Common, new[] { 12, 25 } },
            { RarityEnum.Uncommon, new[] { 8, 75 } },
            { RarityEnum.Rare, new[] { 4, 200 } },
            { RarityEnum.Epic, new[] { 2, 500 } },
            { RarityEnum.Legendary, new[] { 1, 1000 } },
            { RarityEnum.Hero, new[] { 2, 150 } },
        };

        // The boosters 501..506 (their sets; premium and prize packs draw from every set) and
        // their prices in shadow crystals, as the pack screen shows them.
        static readonly CardSet?[] boosterSets = { CardSet.Crystals, CardSet.Prophecies, CardSet.Fates, CardSet.Lands, null, null };
        static readonly int[] boosterPrices = { 100, 100, 100, 150, 500, 99999 };

        // The sleeves and playmats: id;;;description;;;image;;;price in shadow crystals.
        static readonly string[] extras =
        {
            "1;;;Crimson Sleeves\\nA card back for your deck.;;;back001;;;50",
            "2;;;Azure Sleeves\\nA card back for your deck.;;;back002;;;50",
            "3;;;Shadow Sleeves\\nA card back for your deck.;;;back003;;;75",
            "4;;;Forest Playmat\\nA playmat for your matches.;;;playmat001;;;100",
            "5;;;Citadel Playmat\\nA playmat for your matches.;;;playmat002;;;100",
        };

        readonly List<Order> orders = new List<Order>();

        partial void MerchantPages()
        {
            pages["merchant.php"] = MerchantPage;
            pages["iap.php"] = r =>
            {
                if (r["packs"] != "db") throw new Refused("Unknown request.");
                return string.Join("###", extras) + "###";
            };
            pages["award.php"] = r =>
            {
                Account a = Player(r);
                return a.gold + ";;;" + a.crystals;
            };
            pages["auction.php"] = AuctionPage;
        }

        string MerchantPage(Request r)
        {
            Account a = Player(r);
            int card = r.Int("card"), qty = r.Int("qty");
            switch (r["a"])
            {
            case "inventory":
                return OK(Inventory());
            case "buy":
                if (qty < 1 || Cards.Find(card) == null || Stock(card) < qty) throw new Refused("The merchant does not have this many of this card.");
                if (a.library.Count(c => c == card) + qty > 4) throw new Refused("You may not own more than four of a card.");
                if (a.gold < Price(card) * qty) throw new Refused("You do not have enough gold.");
                a.gold -= Price(card) * qty;
                stock[card] -= qty;
                a.library.AddRange(Enumerable.Repeat(card, qty));
                return State(a) + string.Join("\n", Inventory()) + "\n";
            case "sell":
                if (qty < 1 || Cards.Find(card) == null || Spare(a, card) < qty) throw new Refused("You do not have this many of this card outside your deck.");
                for (int i = 0; i < qty; i++) a.library.Remove(card);
                a.gold += Price(card) / 2 * qty;
                stock[card] = Stock(card) + qty;
                return State(a) + string.Join("\n", Inventory()) + "\n";
            case "purchase_pack":
                List<int> cards = OpenPack(a, r.Int("pack"));
                a.library.AddRange(cards);
                return State(a) + "cards=" + Csv(cards) + "\n";
            case "validate_purchase":
                throw new Refused("Your purchase could not be validated.");
            }
            throw new Refused("Unknown action " + r["a"]);
        }

        // item=card;;;stock;;;price lines of every card the merchant has.
        string[] Inventory()
        {
            return Cards.all.Where(c => Stock(c.number) > 0).Select(c => "item=" + c.number + ";;;" + Stock(c.number) + ";;;" + Price(c.number)).ToArray();
        }

        int Stock(int card)
        {
            int n;
            if (!stock.TryGetValue(card, out n) && Cards.Find(card) != null)
            {
                stock[card] = n = stockAndPrice[Cards.Find(card).rarity][0];
            }
            return n;
        }

        static int Price(int card)
        {
            return stockAndPrice[Cards.Find(card).rarity][1];
        }

        // The copies of the card the player owns beside those its deck holds.
        static int Spare(Account a, int card)
        {
            return a.library.Count(c => c == card) - a.deck.Count(c => c == card);
        }

        // The cards of a booster (an unopened one first, else bought), a prebuilt deck, or a sleeve
        // or playmat; what is bought is paid with shadow crystals.
        List<int> OpenPack(Account a, int pack)
        {
            List<int> cards = new List<int>();
            int price;
            if (pack >= 501 && pack <= 506)
            {
                price = a.unopened[pack - 501] > 0 ? 0 : boosterPrices[pack - 501];
                CardSet? set = boosterSets[pack - 501];
                if (set == null)
                {
                    cards.AddRange(Draw(set, 5, RarityEnum.Rare, RarityEnum.Epic, RarityEnum.Legendary));
                }
                else
                {
                    cards.AddRange(Draw(set, 1, RarityEnum.Hero));
                    cards.AddRange(Draw(set, 10, RarityEnum.Common));
                    cards.AddRange(Draw(set, 3, RarityEnum.Uncommon));
                    cards.AddRange(Draw(set, 1, RarityEnum.Rare, RarityEnum.Epic));
                }
            }
            else if (pack >= 601 && pack <= 630 && (pack <= 611 || pack >= 621))
            {
                price = pack == 611 ? 1000 : pack >= 621 ? 250 : 100;
                cards.AddRange(Deck(pack));
            }
            else
            {
                string extra = extras.FirstOrDefault(e => 800 + int.Parse(e.Split(';')[0]) == pack);
                if (extra == null) throw new Refused("The merchant does not sell this.");
                string[] f = extra.Split(new[] { ";;;" }, StringSplitOptions.None);
                int card = int.Parse(f[2].Replace("back", "510").Replace("playmat", "540"));
                if (a.library.Contains(card)) throw new Refused("You own this already.");
                price = int.Parse(f[3]);
                cards.Add(card);
            }
            if (a.crystals < price) throw new Refused("You do not have enough Shadow Crystals.");
            a.crystals -= price;
            if (price == 0) a.unopened[pack - 501]--;
            return cards;
        }

        // Random cards of the set (null: any) of these rarities; of any rarity when it has none.
        List<int> Draw(CardSet? set, int count, params RarityEnum[] rarities)
        {
            List<Card> pool = Cards.all.Where(c => (set == null || c.set == set) && rarities.Contains(c.rarity)).ToList();
            if (pool.Count == 0) pool = Cards.all.Where(c => set == null || c.set == set).ToList();
            return Enumerable.Range(0, count).Select(i => pool[random.Next(pool.Count)].number).ToList();
        }

        // A prebuilt deck: two heroes of its class and forty cards they may use. Decks 601-605 and
        // 621-625 are human, the others shadow; each five go warrior, hunter, mage, priest, rogue
        // (shadow: warrior, hunter, mage, valnotec, elemental).
        List<int> Deck(int pack)
        {
            int n = pack >= 621 ? pack - 621 : pack - 601;
            UsableBy[] human = { UsableBy.Warrior, UsableBy.Hunter, UsableBy.Mage, UsableBy.Priest, UsableBy.Rogue };
            UsableBy[] shadow = { UsableBy.Warrior, UsableBy.Hunter, UsableBy.Mage, UsableBy.Valnotec, UsableBy.Elemental };
            UsableBy side = n < 5 || n == 10 ? UsableBy.Human : UsableBy.Shadow;
            UsableBy heroClass = n == 10 ? UsableBy.Warrior : n < 5 ? human[n] : shadow[n - 5];
            List<Card> heroes = Cards.all.Where(c => c.type == CardTypeEnum.Hero && (c.usableBy & heroClass) != 0 && (c.usableBy & side) != 0).ToList();
            if (heroes.Count == 0) heroes = Cards.all.Where(c => c.type == CardTypeEnum.Hero).ToList();
            List<int> deck = Enumerable.Range(0, 2).Select(i => heroes[random.Next(heroes.Count)].number).ToList();
            List<Card> usable = Cards.all.Where(c => c.type != CardTypeEnum.Hero && c.rarity <= RarityEnum.Rare && Cards.Usable(deck[0], c.number)).ToList();
            deck.AddRange(Enumerable.Range(0, 40).Select(i => usable[random.Next(usable.Count)].number));
            return deck;
        }

        // The auction house: answers "OK" or the error to show; the order book is records
        // isBuy;;;card;;;name;;;qty;;;price;;;timeStart;;;timeEnd;;;id;;;playerId;;;expire, each
        // ending with ###, or NULL; the date is the server's.
        string AuctionPage(Request r)
        {
            Account a = Player(r);
            Order o;
            switch (r["action"])
            {
            case "GetDate":
                return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            case "GetOrderCommand":
                List<Order> open = orders.Where(x => x.Open).ToList();
                if (open.Count == 0) return "NULL";
                return string.Concat(open.Select(x => string.Join(";;;", x.isBuy ? "1" : "0", x.card, x.player.name, x.qty, x.price,
                    Date(x.timeStart), Date(x.timeEnd), x.id, x.player.id, x.expire.ToString(CultureInfo.InvariantCulture)) + "###"));
            case "Order":
                int card = r.Int("card");
                if (Cards.Find(card) == null) throw new Refused("There is no such card.");
                if (orders.Any(x => x.Open && x.player == a && x.card == card)) throw new Refused("You have an order for this card already.");
                o = new Order { id = orders.Count + 1, player = a, card = card, isBuy = r["isBuy"] == "1", timeStart = DateTime.Now };
                SetOrder(o, r);
                orders.Add(o);
                Match(o);
                return "OK";
            case "Edit":
                o = orders.FirstOrDefault(x => x.id == r.Int("id"));
                if (o == null || o.player != a || !o.Open) throw new Refused("You have no such order open.");
                SetOrder(o, r);
                Match(o);
                return "OK";
            case "ExecTransaction":
                Order sell = orders.FirstOrDefault(x => x.id == r.Int("idSell") && !x.isBuy && x.Open);
                Order buy = orders.FirstOrDefault(x => x.id == r.Int("idBuy") && x.isBuy && x.Open);
                if (sell == null || buy == null || sell.card != buy.card || sell.player == buy.player) throw new Refused("These orders cannot be matched.");
                if (sell.price > buy.price || r.Int("qty") < 1 || r.Int("qty") > Math.Min(sell.qty, buy.qty)) throw new Refused("These orders cannot be matched.");
                Trade(sell, buy, r.Int("qty"));
                return "OK";
            case "SetExpire":
                o = orders.FirstOrDefault(x => x.id == r.Int("id"));
                if (o == null || (o.player != a && o.timeEnd > DateTime.Now)) throw new Refused("You have no such order open.");
                o.done = true;
                return "OK";
            }
            throw new Refused("Unknown action " + r["action"]);
        }

        static string Date(DateTime d)
        {
            return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        // The order's quantity, price and time (hours from now), checked against what its player has.
        void SetOrder(Order o, Request r)
        {
            decimal expire;
            decimal.TryParse(r["expire"], NumberStyles.Number, CultureInfo.InvariantCulture, out expire);
            if (r.Int("qty") < 1 || r.Int("price") < 1 || expire <= 0) throw new Refused("Please enter a quantity, a price and an expire time above zero.");
            if (o.isBuy && o.player.gold < r.Int("qty") * r.Int("price")) throw new Refused("You do not have enough gold to buy this.");
            if (!o.isBuy && Spare(o.player, o.card) < r.Int("qty")) throw new Refused("You do not have this many of this card outside your deck.");
            o.qty = r.Int("qty");
            o.price = r.Int("price");
            o.expire = expire;
            o.timeEnd = DateTime.Now.AddHours((double)expire);
        }

        // The order meets the other players' open orders of its card whose prices allow it, the
        // best price first, at the buyer's price.
        void Match(Order o)
        {
            IEnumerable<Order> others = orders.Where(x => x.Open && x.isBuy != o.isBuy && x.card == o.card && x.player != o.player
                && (o.isBuy ? x.price <= o.price : x.price >= o.price));
            foreach (Order other in (o.isBuy ? others.OrderBy(x => x.price) : others.OrderByDescending(x => x.price)).ThenBy(x => x.id).ToList())
            {
                if (!o.Open) break;
                Order sell = o.isBuy ? other : o, buy = o.isBuy ? o : other;
                int qty = Math.Min(Math.Min(sell.qty, buy.qty), Math.Min(Spare(sell.player, sell.card), buy.player.gold / buy.price));
                if (qty > 0) Trade(sell, buy, qty);
            }
        }

        // The cards go to the buyer, the gold to the seller.
        static void Trade(Order sell, Order buy, int qty)
        {
            if (qty < 1 || Spare(sell.player, sell.card) < qty || buy.player.gold < qty * buy.price) throw new Refused("These orders cannot be matched.");
            for (int i = 0; i < qty; i++) sell.player.library.Remove(sell.card);
            buy.player.library.AddRange(Enumerable.Repeat(buy.card, qty));
            buy.player.gold -= qty * buy.price;
            sell.player.gold += qty * buy.price;
            sell.qty -= qty;
            buy.qty -= qty;
            sell.done = sell.qty == 0;
            buy.done = buy.qty == 0;
        }
    }
}
