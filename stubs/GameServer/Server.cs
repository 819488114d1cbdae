// Stand-in for the game's server: an HTTP server on 127.0.0.1 that answers the game's pages
// (BuildConfig.url + "/" + page, the form as the query) in the form the client parses, and keeps
// the accounts and everything sent to it in memory. One request is handled at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    // An answer that is an error line: the client shows it.
    public class Refused : Exception
    {
        public Refused(string message) : base(message) { }
    }

    // One request: its page and its form's values.
    public class Request
    {
        public string page;
        public Dictionary<string, string> form = new Dictionary<string, string>();
        public string this[string key] { get { string v; return form.TryGetValue(key, out v) ? v : string.Empty; } }
        public int Int(string key) { int v; int.TryParse(this[key], out v); return v; }
    }

    public partial class Server
    {
        readonly HttpListener listener = new HttpListener();
        readonly object gate = new object();
        readonly Dictionary<string, Func<Request, string>> pages = new Dictionary<string, Func<Request, string>>();
        readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>(StringComparer.OrdinalIgnoreCase);
        readonly Random random = new Random();
        public string Url { get; private set; }

        Server()
        {
            AccountPages();
            MerchantPages();
            MailPages();
            LobbyPages();
            WorldPages();
        }

        // The pages of each part of the game, in a file of its own.
        partial void MerchantPages();
        partial void MailPages();
        partial void LobbyPages();
        partial void WorldPages();

        // Listens on 127.0.0.1 at the port (0: a free one) and answers until Stop.
        public static Server Start(int port)
        {
            int tries = port == 0 ? 20 : 1;
            for (int i = 0; ; i++)
            {
                Server server = new Server();
                int p = port == 0 ? new Random().Next(20000, 60000) : port;
                server.Url = "http://127.0.0.1:" + p;
                server.listener.Prefixes.Add(server.Url + "/");
                try
                {
                    server.listener.Start();
                }
                catch (HttpListenerException)
                {
                    if (i + 1 >= tries) throw;
                    continue;
                }
                Cards.Load();
                Thread thread = new Thread(server.Serve);
                thread.IsBackground = true;
                thread.Start();
                return server;
            }
        }

        public void Stop()
        {
            listener.Close();
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                Task.Run(() => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            byte[] body;
            try
            {
                string path = context.Request.Url.AbsolutePath.TrimStart('/');
                if (path.StartsWith("cards/"))
                {
                    body = Asset(path.Substring("cards/".Length));
                }
                else
                {
                    Request request = new Request { page = path };
                    var query = context.Request.QueryString;
                    foreach (string key in query.AllKeys)
                    {
                        if (key != null) request.form[key] = query[key];
                    }
                    body = Encoding.UTF8.GetBytes(Handle(request));
                }
            }
            catch (Exception e)
            {
                body = Encoding.UTF8.GetBytes("Server error: " + e.Message);
            }
            try
            {
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // The client went away.
            }
        }

        // The page's answer; a refusal is its error line.
        public string Handle(Request request)
        {
            Func<Request, string> page;
            if (!pages.TryGetValue(request.page, out page))
            {
                return "Unknown page " + request.page;
            }
            lock (gate)
            {
                try
                {
                    return page(request);
                }
                catch (Refused e)
                {
                    return e.Message;
                }
            }
        }

        // The account the request's login and md name.
        Account Player(Request r)
        {
            Account a;
            if (!accounts.TryGetValue(r["login"], out a) || a.passwordHash != r["md"])
            {
                throw new Refused("Please log in again.");
            }
            return a;
        }

        // "OK" and the key=value lines.
        static string OK(params string[] lines)
        {
            StringBuilder reply = new StringBuilder("OK\n");
            foreach (string line in lines)
            {
                reply.Append(line).Append('\n');
            }
            return reply.ToString();
        }

        static string Csv(IEnumerable<int> cards)
        {
            return string.Join(",", cards);
        }

        // A deck starts with its hero, and holds a card no more often than the pool it is built
        // from; otherwise it is refused with the message.
        static void CheckDeck(List<int> deck, List<int> pool, string notInPool)
        {
            if (deck.Count == 0 || Cards.Find(deck[0]) == null || Cards.Find(deck[0]).type != CardTypeEnum.Hero) throw new Refused("A deck starts with its hero.");
            foreach (int card in deck.Distinct())
            {
                if (deck.Count(c => c == card) > pool.Count(c => c == card)) throw new Refused(notInPool);
            }
        }

        static List<int> ToCards(string csv)
        {
            List<int> cards = new List<int>();
            foreach (string part in csv.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int card;
                if (!int.TryParse(part.Trim(), out card)) throw new Refused("Bad card list.");
                cards.Add(card);
            }
            return cards;
        }
    }
}
