// Stand-in for the game's server: the players' mail (message.php, src/message.cs's requests).
// A message goes to the account of the hero named as its owner; the inbox is answered as records
// split by "###", their fields by ";;;": from, subject, content, date, id, read flag ("0": unread).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public partial class Account
    {
        public List<Mail> inbox = new List<Mail>();
    }

    public class Mail
    {
        public int id;
        public string from;
        public string subject;
        public string content;
        public DateTime date;
        public bool read;
    }

    public partial class Server
    {
        int mailCount;

        partial void MailPages()
        {
            pages["message.php"] = MessagePage;
            FriendPages();
            ChatPages();
        }

        string MessagePage(Request r)
        {
            Account a = Player(r);
            switch (r["action"])
            {
            case "GetMessages":
                if (a.inbox.Count == 0) return "NULL";
                return string.Join("###", a.inbox.Select(m => string.Join(";;;", m.from, m.subject, m.content,
                    m.date.ToString("yyyy-MM-dd HH:mm"), m.id, m.read ? "1" : "0")));
            case "Read":
                InboxMail(a, r.Int("id")).read = true;
                return "OK";
            case "Delete":
                a.inbox.Remove(InboxMail(a, r.Int("id")));
                return "OK";
            case "SendMessage":
                Account owner = Named(r["owner"].Trim());
                // The content comes URL-escaped (WWW.EscapeURL), so that its lines pass.
                string content = Uri.UnescapeDataString(r["content"].Replace('+', ' '));
                if (content.Trim() == string.Empty) throw new Refused("Please write a message.");
                string subject = r["subject"].Trim() == string.Empty ? "No subject" : r["subject"].Trim();
                owner.inbox.Insert(0, new Mail { id = ++mailCount, from = a.name, subject = Clean(subject), content = Clean(content), date = DateTime.Now });
                return "OK";
            }
            throw new Refused("Unknown action " + r["action"]);
        }

        Mail InboxMail(Account a, int id)
        {
            Mail mail = a.inbox.Find(m => m.id == id);
            if (mail == null) throw new Refused("There is no such message.");
            return mail;
        }

        // The account of the hero with that name.
        Account Named(string name)
        {
            Account a = accounts.Values.FirstOrDefault(o => o.name != string.Empty && o.name.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (a == null) throw new Refused("There is no player named " + name + ".");
            return a;
        }

        // The record separators cannot stand in a field.
        static string Clean(string text)
        {
            return text.Replace("###", "# # #").Replace(";;;", "; ; ;");
        }
    }
}
