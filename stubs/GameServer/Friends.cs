// Stand-in for the game's server: friends (friends.php, GameManager's friend requests). A request
// from one hero to another waits until the other accepts or denies it; every answer is the
// player's whole list, each name with its state as the player sees it: "friend", "waiting" (asked,
// not yet answered) or "confirm" (asked by the other, to be answered).
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public class Friendship
    {
        public Account from;
        public Account to;
        public bool accepted;
    }

    public partial class Server
    {
        readonly List<Friendship> friendships = new List<Friendship>();

        void FriendPages()
        {
            pages["friends.php"] = FriendsPage;
        }

        string FriendsPage(Request r)
        {
            Account a = Player(r);
            Account other = r["a"] == "list" ? null : Named(r["name"].Trim());
            Friendship between = friendships.FirstOrDefault(f => (f.from == a && f.to == other) || (f.from == other && f.to == a));
            switch (r["a"])
            {
            case "list":
                break;
            case "add":
                if (other == a) throw new Refused("You cannot be your own friend.");
                if (between != null && between.accepted) throw new Refused(other.name + " is your friend already.");
                if (between != null && between.from == a) throw new Refused("You have asked " + other.name + " already.");
                if (between != null) throw new Refused(other.name + " has asked to be your friend: accept the request.");
                friendships.Add(new Friendship { from = a, to = other });
                break;
            case "accept":
            case "deny":
                if (between == null || between.accepted || between.to != a) throw new Refused(other.name + " has not asked to be your friend.");
                if (r["a"] == "accept") between.accepted = true;
                else friendships.Remove(between);
                break;
            case "cancel":
                if (between == null || between.accepted || between.from != a) throw new Refused("You have not asked " + other.name + " to be your friend.");
                friendships.Remove(between);
                break;
            case "remove":
                if (between == null || !between.accepted) throw new Refused(other.name + " is not your friend.");
                friendships.Remove(between);
                break;
            default:
                throw new Refused("Unknown action " + r["a"]);
            }
            return OK(friendships.Where(f => f.from == a || f.to == a).Select(f => "friend=" + (f.from == a ? f.to.name : f.from.name) + ";;;"
                + (f.accepted ? "friend" : f.from == a ? "waiting" : "confirm")).ToArray());
        }
    }
}
