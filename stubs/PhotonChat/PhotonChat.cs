// Stand-in for Photon Chat (ExitGames.Client.Photon.Chat): the chat service here is the relay of
// the server stand-in (BuildConfig.url + "/chatrelay", stubs/GameServer/Chat.cs), asked over HTTP
// one request at a time. Connect checks the login given in the custom authentication values,
// Subscribe fetches the channels' last lines, PublishMessage and SendPrivateMessage send a line,
// and Service polls for the new lines every second and makes the listener's callbacks on the
// caller's thread, as Photon's Service does. Online states go to no one: no friends are named.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace ExitGames.Client.Photon.Chat
{
    public enum ChatState { Uninitialized, ConnectingToFrontEnd, ConnectedToFrontEnd, Disconnected }

    public static class ChatUserStatus
    {
        public const int Online = 2;
    }

    public enum CustomAuthenticationType : byte { Custom = 0 }

    public class AuthenticationValues
    {
        public CustomAuthenticationType AuthType { get; set; }
        public string AuthParameters { get; set; }
    }

    public interface IChatClientListener
    {
        void OnDisconnected();
        void OnConnected();
        void OnChatStateChange(ChatState state);
        void OnGetMessages(string channelName, string[] senders, object[] messages);
        void OnPrivateMessage(string sender, object message, string channelName);
        void OnSubscribed(string[] channels, bool[] results);
        void OnUnsubscribed(string[] channels);
        void OnStatusUpdate(string user, int status, bool gotMessage, object message);
    }

    public class ChatChannel
    {
        public readonly string Name;
        public readonly List<string> Senders = new List<string>();
        public readonly List<object> Messages = new List<object>();
        public ChatChannel(string name) { Name = name; }
        public int MessageCount { get { return Messages.Count; } }
        public void Add(string sender, object message) { Senders.Add(sender); Messages.Add(message); }
        public void ClearMessages() { Senders.Clear(); Messages.Clear(); }
    }

    public class ChatClient
    {
        const float POLL_SECONDS = 1f;
        static readonly HttpClient http = new HttpClient();

        readonly IChatClientListener listener;
        readonly Dictionary<string, ChatChannel> publicChannels = new Dictionary<string, ChatChannel>();
        public readonly Dictionary<string, ChatChannel> PrivateChannels = new Dictionary<string, ChatChannel>();
        // The requests waiting, each with what its answer's lines go to; the one under way.
        readonly Queue<KeyValuePair<string, Action<string[]>>> requests = new Queue<KeyValuePair<string, Action<string[]>>>();
        Task<string> pending;
        Action<string[]> pendingAnswer;
        string authParameters;
        int lastLine;
        float nextPoll;

        public ChatClient(IChatClientListener listener) { this.listener = listener; }

        public ChatState State { get; private set; } = ChatState.Uninitialized;
        public string UserId { get; private set; }

        /// <summary>
        /// appId and appVersion are ignored, and Connect always returns true. Photon's Connect uses
        /// them to reach its name server. Here, OnConnected comes from a later Service call once
        /// the relay has answered the connect request.
        /// </summary>
        public bool Connect(string appId, string appVersion, string userId, AuthenticationValues authValues)
        {
            UserId = userId;
            authParameters = authValues.AuthParameters;
            SetState(ChatState.ConnectingToFrontEnd);
            Ask("a=connect", delegate(string[] lines)
            {
                lastLine = Value(lines, "last");
                SetState(ChatState.ConnectedToFrontEnd);
                listener.OnConnected();
            });
            return true;
        }

        /// <summary>
        /// Disconnect sets the state without calling OnChatStateChange or OnDisconnected, whereas
        /// Photon reports the disconnect to the listener through both.
        /// </summary>
        public void Disconnect()
        {
            requests.Clear();
            pending = null;
            State = ChatState.Disconnected;
        }

        // The answer that came, then the next request, or a poll when none waits.
        public void Service()
        {
            if (pending != null && pending.IsCompleted)
            {
                Task<string> done = pending;
                pending = null;
                string[] lines = done.IsCompletedSuccessfully ? done.Result.Replace("\r", string.Empty).Split('\n') : new[] { "The chat relay did not answer." };
                if (lines[0] == "OK")
                {
                    if (pendingAnswer != null) pendingAnswer(lines);
                }
                else if (!done.IsCompletedSuccessfully || State == ChatState.ConnectingToFrontEnd)
                {
                    Debug.LogWarning("Chat: " + lines[0]);
                    Disconnect();
                    SetState(ChatState.Disconnected);
                    listener.OnDisconnected();
                }
                else
                {
                    Debug.LogWarning("Chat: " + lines[0]);
                }
            }
            if (State == ChatState.ConnectedToFrontEnd && pending == null && requests.Count == 0 && Time.realtimeSinceStartup >= nextPoll)
            {
                nextPoll = Time.realtimeSinceStartup + POLL_SECONDS;
                Ask("a=poll&channels=" + Escape(string.Join(",", publicChannels.Keys)) + "&since=" + lastLine, delegate(string[] lines)
                {
                    lastLine = Value(lines, "last");
                    Receive(lines);
                });
            }
            if (pending == null && requests.Count > 0)
            {
                KeyValuePair<string, Action<string[]>> next = requests.Dequeue();
                pendingAnswer = next.Value;
                pending = http.GetStringAsync(BuildConfig.url + "/chatrelay?" + authParameters + "&" + next.Key);
            }
        }

        public bool TryGetChannel(string channelName, bool isPrivate, out ChatChannel channel)
        {
            return (isPrivate ? PrivateChannels : publicChannels).TryGetValue(channelName, out channel);
        }

        public bool Subscribe(string[] channels) { return Subscribe(channels, 0); }

        // The channels, with their last lines up to the one the polls start after.
        public bool Subscribe(string[] channels, int messagesFromHistory)
        {
            if (State != ChatState.ConnectedToFrontEnd) return false;
            Ask("a=subscribe&channels=" + Escape(string.Join(",", channels)) + "&history=" + messagesFromHistory + "&since=" + lastLine, delegate(string[] lines)
            {
                foreach (string name in channels)
                {
                    if (!publicChannels.ContainsKey(name)) publicChannels[name] = new ChatChannel(name);
                }
                // Every channel is reported as subscribed, whereas Photon passes on the server's
                // result for each channel.
                listener.OnSubscribed(channels, Array.ConvertAll(channels, c => true));
                Receive(lines);
            });
            return true;
        }

        public bool Unsubscribe(string[] channels)
        {
            if (State != ChatState.ConnectedToFrontEnd) return false;
            foreach (string name in channels) publicChannels.Remove(name);
            // No request goes to the relay, and OnUnsubscribed is called at once. Photon sends the
            // unsubscribe to the server and reports it from Service when the answer arrives.
            listener.OnUnsubscribed(channels);
            return true;
        }

        public bool PublishMessage(string channelName, object message)
        {
            return Send("a=publish&channel=" + Escape(channelName) + "&text=" + Escape(message.ToString()));
        }

        public bool SendPrivateMessage(string target, object message)
        {
            return Send("a=private&target=" + Escape(target) + "&text=" + Escape(message.ToString()));
        }

        /// <summary>
        /// No status is sent. Photon's SetOnlineStatus sends it to the server so that friends
        /// receive it.
        /// </summary>
        public bool SetOnlineStatus(int status) { return State == ChatState.ConnectedToFrontEnd; }
        public bool SetOnlineStatus(int status, object message) { return State == ChatState.ConnectedToFrontEnd; }

        // A line sent comes back with the next poll, as the others' lines do.
        bool Send(string query)
        {
            if (State != ChatState.ConnectedToFrontEnd) return false;
            Ask(query, null);
            return true;
        }

        void Ask(string query, Action<string[]> onAnswer)
        {
            requests.Enqueue(new KeyValuePair<string, Action<string[]>>(query, onAnswer));
        }

        void SetState(ChatState state)
        {
            State = state;
            listener.OnChatStateChange(state);
        }

        // The lines of the answer (line=seq;;;channel;;;sender;;;target;;;text) into their channels:
        // a private one into the channel "user:other".
        void Receive(string[] lines)
        {
            Dictionary<string, List<string[]>> got = new Dictionary<string, List<string[]>>();
            foreach (string line in lines)
            {
                if (!line.StartsWith("line=")) continue;
                string[] f = line.Substring(5).Split(new[] { ";;;" }, 5, StringSplitOptions.None);
                ChatChannel channel;
                if (f[1] == string.Empty)
                {
                    string name = UserId + ":" + (f[2] == UserId ? f[3] : f[2]);
                    if (!PrivateChannels.TryGetValue(name, out channel)) PrivateChannels[name] = channel = new ChatChannel(name);
                    channel.Add(f[2], f[4]);
                    listener.OnPrivateMessage(f[2], f[4], name);
                }
                else if (publicChannels.TryGetValue(f[1], out channel))
                {
                    channel.Add(f[2], f[4]);
                    if (!got.ContainsKey(f[1])) got[f[1]] = new List<string[]>();
                    got[f[1]].Add(f);
                }
            }
            foreach (KeyValuePair<string, List<string[]>> channel in got)
            {
                listener.OnGetMessages(channel.Key, channel.Value.ConvertAll(f => f[2]).ToArray(), channel.Value.ConvertAll(f => (object)f[4]).ToArray());
            }
        }

        static int Value(string[] lines, string key)
        {
            int value = 0;
            foreach (string line in lines)
            {
                if (line.StartsWith(key + "=")) int.TryParse(line.Substring(key.Length + 1), out value);
            }
            return value;
        }

        static string Escape(string value)
        {
            return Uri.EscapeDataString(value);
        }
    }
}
