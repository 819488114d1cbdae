using UnityEngine;
using I2.Loc;

using ExitGames.Client.Photon.Chat;
using ExitGames.Client.Photon;
using Crosstales.BadWord;

public class ChatManager : MonoBehaviour, IChatClientListener
{
	public static ChatManager Instance;

	public string ChatAppId = "YOUR_PHOTON_CHAT_APP_ID";
	public int HistoryLengthToFetch = 20;
	public string[] ChannelsToJoinOnConnect;

	private string selectedChannelName = "Global"; 	// mainly used for GUI/input
	private ChatChannel selectedChannel;
	private int selectedChannelIndex;
	public string UserName { get; set; }
	
	public Rect GuiRect = new Rect(0, 0, 250, 300);
	public bool IsVisible = true;
	public bool AlignBottom = false;
	public bool FullScreen = false;

	private bool doingPrivateChat;

	private string inputLine = string.Empty;	// this is used by the GUI control

	private string userIdInput = string.Empty;	// this is used by the GUI control

	private Vector2 scrollPos = Vector2.zero;

	public ChatClient chatClient;

	public int viewedMessageCount = 0;
	public int totalMessageCount = 0;

	static public string WelcomeText = "<color=orange>Welcome to chat! Please follow the Code of Conduct.</color>\n";

	static string HelpText = 
		"\n\\join <list of channelnames> subscribes channels." +
		"\n\\leave <list of channelnames> leaves channels." +
		"\n\\msg <username> <message> send private message to user." +
		"\n\\clear clears the current chat tab. private chats get closed." +
		"\n\\help gets this help message.";


	private float retryCountdown = 10;
	
	public void Start()
	{
		Instance = this;

		DontDestroyOnLoad(gameObject);
		Application.runInBackground = true; // critical for network games! Maybe not needed for chat.

		if (BuildConfig.url != "http://game.server.example")
		{
			// test server
			ChatAppId = "YOUR_PHOTON_CHAT_TEST_APP_ID";
			WelcomeText = "<color=orange>Welcome to chat (Test Server)! Please follow the Code of Conduct.</color>\n";
		}
	}

	public void OnLogin()
	{
	    if (GameManager.Instance.chatEnabled == 0)
		    return;

	    if (GameManager.Instance.playerName == string.Empty)
		    return;
	        
		UserName = GameManager.Instance.playerName;

		if (chatClient != null)
			chatClient.Disconnect();

		this.chatClient = new ChatClient(this);

		this.selectedChannel = null;

		AuthenticationValues customAuth = new AuthenticationValues();
		customAuth.AuthType = CustomAuthenticationType.Custom;
		customAuth.AuthParameters = "login=" + WWW.EscapeURL(GameManager.Instance.login) +
					"&md=" + WWW.EscapeURL(GameManager.Instance.password) +
					"&v=" + BuildConfig.version +
					"&isChat=true";
		this.chatClient.Connect(this.ChatAppId, "1.0", this.UserName, customAuth);
		
		if (this.AlignBottom)
			this.GuiRect.y = Screen.height - this.GuiRect.height;

		if (this.FullScreen)
		{
			this.GuiRect.x = 0;
			this.GuiRect.y = 0;
			this.GuiRect.width = Screen.width;
			this.GuiRect.height = Screen.height;
		}
		
		Debug.Log("Chat manager connecting...");
    }
	
	public void OnApplicationQuit()
	{
		if (this.chatClient != null)
		{
			this.chatClient.Disconnect();
		}
	}
	
	public void	Disconnect()
	{
		if (chatClient != null)
		{
			this.chatClient.Disconnect();
			chatClient = null;
		}
    }

    public void Update()
    {
        if (chatClient != null)
        {
			this.chatClient.Service(); // make sure to call this regularly! it limits effort internally, so calling often is ok!
		}
 
		if (chatClient != null && this.chatClient.State == ChatState.ConnectedToFrontEnd)
		{
			if (this.selectedChannel == null)
			{
				// get the chat channel if we are back on frontend and don't have a channel yet
				this.chatClient.TryGetChannel(this.selectedChannelName, this.doingPrivateChat, out this.selectedChannel);
			}

			if (this.selectedChannel != null && selectedChannel.MessageCount != totalMessageCount)
			{
				// Force update the canvases, so they know their height
				Canvas.ForceUpdateCanvases();
				
				// Get old scroll value
				float oldScrollPercent = HeaderMenu.Instance.chatScroll.verticalScrollbar.value;

				for (int i = totalMessageCount; i < selectedChannel.Messages.Count; i++)
				{
					string n = selectedChannel.Senders[i];
					var    m = selectedChannel.Messages[i];
					
					string c = "grey";
					if (n.StartsWith("*"))
						c = "orange";
					if (n == "*Avery" || n == "*Rowan")
						c = "#C374FF";

					string s = string.Format("<color={0}>{1}:</color> {2}", c, n, m.ToString());


					if (GameManager.Instance.chatFilterEnabled == 1)
                        HeaderMenu.Instance.AddChatText(BadWordManager.ReplaceAll(s));
					else
						HeaderMenu.Instance.AddChatText(s);
				}

				if (!HeaderMenu.Instance.isShowingChat)
				{
					int newmsg = selectedChannel.Messages.Count - viewedMessageCount;
					if (newmsg > 99)
						newmsg = 99;
					if (newmsg < 0)
						newmsg = 0;
					
					HeaderMenu.Instance.chatNew.text = string.Empty + newmsg;
				}
				else
				{
					viewedMessageCount = selectedChannel.Messages.Count;
					HeaderMenu.Instance.chatNew.text = "0";
				}

                if (oldScrollPercent < 0.2f || oldScrollPercent > 1.0f)
                    AutoScrollChat();

                totalMessageCount = selectedChannel.MessageCount;
			}
		}

		if (chatClient != null)
		{
			if (chatClient.State == ChatState.Disconnected || chatClient.State == ChatState.Uninitialized)
			{
				retryCountdown -= Time.deltaTime;
				if (retryCountdown <= 0)
				{

					Debug.Log("ChatManager: attempting to reconnect to chat...");
					Disconnect();
					OnLogin();
					retryCountdown = 10;
				}
			}
		}

    }
	
	void GuiSendsMsg()
	{
		if (string.IsNullOrEmpty(this.inputLine))
		{
			GUI.FocusControl("");
			return;
		}
		
		if (this.inputLine[0].Equals('\\'))
		{
			string[] tokens = this.inputLine.Split(new[] { ' ' }, 2);
			if (tokens[0].Equals("\\help")) {
				PostHelpToCurrentChannel();
			}
			if (tokens[0].Equals("\\state"))
			{
				int newState = int.Parse(tokens[1]);
				this.chatClient.SetOnlineStatus(newState, new[] { "i am state " + newState }); // this is how you set your own state and (any) message
			}
			else if (tokens[0].Equals("\\join") && !string.IsNullOrEmpty(tokens[1]))
			{
				this.chatClient.Subscribe(tokens[1].Split(new[] { ' ', ',' }));
			}
            else if (tokens[0].Equals("\\leave") && !string.IsNullOrEmpty(tokens[1]))
            {
                this.chatClient.Unsubscribe(tokens[1].Split(new[] { ' ', ',' }));
            }
            else if (tokens[0].Equals("\\clear"))
            {
                if (this.doingPrivateChat)
                {
					this.chatClient.PrivateChannels.Remove(this.selectedChannelName);
                }
                else
                {
                    ChatChannel selectedChannel;
                    if (this.chatClient.TryGetChannel(this.selectedChannelName, this.doingPrivateChat, out selectedChannel))
                    {
                        selectedChannel.ClearMessages();
                    }
                }
            }
            else if (tokens[0].Equals("\\msg") && !string.IsNullOrEmpty(tokens[1]))
            {
                string[] subtokens = tokens[1].Split(new[] { ' ', ',' }, 2);
                string targetUser = subtokens[0];
                string message = subtokens[1];
                this.chatClient.SendPrivateMessage(targetUser, message);
            }
		}
        else
        {
            if (this.doingPrivateChat)
            {
                // the channel name for a private conversation is (on client side) <ChatClient.UserName>:<target>
                this.chatClient.SendPrivateMessage(this.userIdInput, this.inputLine);
            }
            else
            {
                this.chatClient.PublishMessage(this.selectedChannelName, this.inputLine);
            }
		}

		this.inputLine = "";
		GUI.FocusControl("");	// remove focus from chat input
	}
	
	private void PostHelpToCurrentChannel()
	{
		ChatChannel selChannel = this.selectedChannel;
		if (selChannel != null)
		{
			selChannel.Add("info", HelpText);
		}
		else
		{
			Debug.LogError("no channel for help");
		}
	}

	public void OnConnected()
    {
		Debug.Log("ChatManager OnConnected");

	    if (this.ChannelsToJoinOnConnect != null && this.ChannelsToJoinOnConnect.Length > 0)
		{
			this.chatClient.Subscribe(this.ChannelsToJoinOnConnect, this.HistoryLengthToFetch);
		}
		this.chatClient.SetOnlineStatus(ChatUserStatus.Online);

        retryCountdown = 3;

        HeaderMenu.Instance.SetChatText(WelcomeText);

        totalMessageCount = 0;
	}

	public void OnDisconnected()
	{
		Debug.Log("ChatManager OnDisconnected");

		HeaderMenu.Instance.SetChatText("<color=grey>(Disconnected from chat)</color>\n");
        Instance.AutoScrollChat();
	}

	public void OnChatStateChange(ChatState state)
	{
		// use OnConnected() and OnDisconnected()
		// this method might become more useful in the future, when more complex states are being used.
				
		Debug.Log("OnChatStateChange " + state.ToString());
	}

	public void OnSubscribed(string[] channels, bool[] results)
	{
	}
	
	public void OnUnsubscribed(string[] channels)
	{
		
	}
	
	public void OnGetMessages(string channelName, string[] senders, object[] messages)
	{
		if (channelName.Equals(this.selectedChannelName))
		{
			// update text
			this.scrollPos.y = float.MaxValue;
		}
	}

	public void ViewedMessages()
	{
		if (this.selectedChannel == null)
		    this.chatClient.TryGetChannel("Global", this.doingPrivateChat, out this.selectedChannel);
		
		this.viewedMessageCount = selectedChannel.Messages.Count;
		HeaderMenu.Instance.chatNew.text = "0";
	}

	private void AutoScrollChat()
	{
        // scroll to bottom
        Canvas.ForceUpdateCanvases();
        HeaderMenu.Instance.chatScroll.verticalScrollbar.value = 0f;
		Canvas.ForceUpdateCanvases();
        HeaderMenu.Instance.chatScroll.velocity = new Vector2(0, 1000);
    }
	
	public void OnPrivateMessage(string sender, object message, string channelName)
	{
    }
	
	public void OnStatusUpdate(string user, int status, bool gotMessage, object message)
	{
		ChatChannel selChannel = this.selectedChannel;
        if (selChannel != null)
        {
            selChannel.Add("info", string.Format("{0} is {1}. Msg:{2}", user, status, message));
        }
		Debug.LogWarning("status: " + string.Format("{0} is {1}. Msg:{2}", user, status, message));
	}

	static public void SendChatMessage(string msg)
	{
		if (Instance.chatClient == null)
			return;
		if (Instance.chatClient.State != ChatState.ConnectedToFrontEnd)
			return;
		
		msg = msg.Replace('<', ' ');
		msg = msg.Replace('>', ' ');
		msg = msg.Trim();
		if (msg == string.Empty)
			return;
		
		Instance.chatClient.PublishMessage("Global", msg);

        Instance.AutoScrollChat();
    }
}
