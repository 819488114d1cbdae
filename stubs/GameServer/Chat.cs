// Stand-in for the game's server: the chat. chat.php keeps the log of what the players said
// (GameManager.LogChatMessage); chatrelay carries the lines between the clients in place of the
// Photon Chat service (stubs/PhotonChat asks it): a client connects with its login, subscribes to
// channels (with their last lines), publishes to a channel or sends to one player, and polls for
// the lines after the last it has. Each answer's lines: line=seq;;;channel;;;sender;;;target;;;text
// (a private line has no channel, a public one no target).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public class ChatLine
    {
        public int seq;
        public string channel;
        public string sender;
        public string target;
        public string text;
    }

    public partial class Server
    {
        readonly List<string> chatLog = new List<string>();
        readonly List<ChatLine> chatLines = new List<ChatLine>();

        void ChatPages()
        {
            pages["chat.php"] = ChatPage;
            pages["chatrelay"] = ChatRelay;
        }

        string ChatPage(Request r)
        {
            Account a = Player(r);
            if (r["a"] != "log") throw new Refused("Unknown action " + r["a"]);
            chatLog.Add(DateTime.Now.ToString("yyyy-MM-dd HH:mm") + " " + r["channel"] + " " + a.name + ": " + r["text"]);
            return OK();
        }

        string ChatRelay(Request r)
        {
            Account a = Player(r);
            if (a.name == string.Empty) throw new Refused("A player without a hero cannot chat.");
            string text = r["text"].Replace('\n', ' ').Replace('\r', ' ').Trim();
            List<string> channels = r["channels"].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            IEnumerable<ChatLine> lines = Enumerable.Empty<ChatLine>();
            if ((r["a"] == "publish" || r["a"] == "private") && text == string.Empty) throw new Refused("Nothing to say.");
            switch (r["a"])
            {
            case "connect":
                break;
            case "subscribe":
                lines = channels.SelectMany(c => chatLines.Where(l => l.channel == c && l.seq <= r.Int("since")).Reverse().Take(r.Int("history")).Reverse());
                break;
            case "publish":
                if (r["channel"] == string.Empty) throw new Refused("No channel named.");
                chatLines.Add(new ChatLine { seq = chatLines.Count + 1, channel = r["channel"], sender = a.name, target = string.Empty, text = text });
                break;
            case "private":
                chatLines.Add(new ChatLine { seq = chatLines.Count + 1, channel = string.Empty, sender = a.name, target = Named(r["target"].Trim()).name, text = text });
                break;
            case "poll":
                lines = chatLines.Skip(r.Int("since")).Where(l => channels.Contains(l.channel) || (l.channel == string.Empty && (l.sender == a.name || l.target == a.name)));
                break;
            default:
                throw new Refused("Unknown action " + r["a"]);
            }
            return OK(lines.Select(l => "line=" + string.Join(";;;", l.seq, l.channel, l.sender, l.target, l.text))
                .Concat(new[] { "name=" + a.name, "last=" + chatLines.Count }).ToArray());
        }
    }
}
