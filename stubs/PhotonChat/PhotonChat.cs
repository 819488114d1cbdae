// Stand-in for Photon Chat (ExitGames.Client.Photon.Chat): there is no chat service here, so the
// client never connects (State stays Uninitialized, then Disconnected), Service does nothing,
// no listener callback is made and nothing is sent. Channels hold the messages added to them.
using System.Collections.Generic;

namespace ExitGames.Client.Photon.Chat
{
    public enum ChatState { Uninitialized, ConnectedToFrontEnd, Disconnected }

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
        readonly Dictionary<string, ChatChannel> publicChannels = new Dictionary<string, ChatChannel>();
        public readonly Dictionary<string, ChatChannel> PrivateChannels = new Dictionary<string, ChatChannel>();

        public ChatClient(IChatClientListener listener) { }

        public ChatState State { get; private set; } = ChatState.Uninitialized;

        public bool Connect(string appId, string appVersion, string userId, AuthenticationValues authValues)
        {
            State = ChatState.Disconnected;
            return false;
        }
        public void Disconnect() { State = ChatState.Disconnected; }
        public void Service() { }

        public bool TryGetChannel(string channelName, bool isPrivate, out ChatChannel channel)
        {
            return (isPrivate ? PrivateChannels : publicChannels).TryGetValue(channelName, out channel);
        }

        // Not connected: nothing can be sent, subscribed to or left.
        public bool Subscribe(string[] channels) { return false; }
        public bool Subscribe(string[] channels, int messagesFromHistory) { return false; }
        public bool Unsubscribe(string[] channels) { return false; }
        public bool PublishMessage(string channelName, object message) { return false; }
        public bool SendPrivateMessage(string target, object message) { return false; }
        public bool SetOnlineStatus(int status) { return false; }
        public bool SetOnlineStatus(int status, object message) { return false; }
    }
}
