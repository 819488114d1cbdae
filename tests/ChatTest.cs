/*
 * One test passes chat lines both ways between the game's own chat (HeaderMenu and ChatManager)
 * and a second ChatClient driven by Listener. The second client connects with the first new
 * player's login and name; a second NewPlayer then makes the game itself another player, so the
 * two sides have different names. Each wait calls Listener.Service inside the RunUntil condition,
 * because that is where the second client's Service is called. Service returns true, so placing it
 * before && never ends the condition early.
 */
using System.Collections.Generic;
using ExitGames.Client.Photon.Chat;
using SharpUnit;
using UnityEngine;
using UnityEngine.UI;

// The chat between two clients over the server stand-in's relay: this one's header menu and chat
// manager, and another player's chat client.
public class Chat_Test : ServerTestCase
{
	[Test]
	public void TestChatLineReachesOtherClientWithBadWordReplaced()
	{
		NewPlayer(4);
		string otherName = GameManager.Instance.playerName;
		Listener other = new Listener();
		other.client = new ChatClient(other);
		// The login and password are read here, before NewPlayer(5) replaces them on GameManager.
		other.client.Connect(string.Empty, "1.0", otherName, new AuthenticationValues { AuthParameters = "login=" + GameManager.Instance.login + "&md=" + GameManager.Instance.password });

		HeaderMenu header = HeaderMenu.Instance;
		header.gameObject.AddComponent<ChatManager>().ChannelsToJoinOnConnect = new[] { "Global" };
		// The prefab gets a Text component, so the lines made from it carry one that ChatLines can
		// read.
		header.chatLinePrefab.AddComponent<Text>();
		header.chatLinePrefab.SetActive(true);
		PlayerLoop.Frame(0.1f);
		NewPlayer(5);
		string name = GameManager.Instance.playerName;
		Assert.True(RunUntil(() => other.Service() && ChatManager.Instance.chatClient.State == ChatState.ConnectedToFrontEnd));
		other.client.Subscribe(new[] { "Global" });
		// TryGetChannel fills other.channel and returns true once the subscription has taken
		// effect.
		Assert.True(RunUntil(() => other.Service() && other.client.TryGetChannel("Global", false, out other.channel)));

		header.chatInput.text = "Well met, " + otherName;
		header.OnButtonChatSend();
		// The expected text has the "sender: text" form that OnGetMessages builds.
		Assert.True(RunUntil(() => other.Service() && other.messages.Contains(name + ": Well met, " + otherName)));

		header.optionsToggleFilter.isOn = true; // the player turns the filter on (it starts off)
		header.OnToggleOptionsEnableFilterChange();
		other.client.PublishMessage("Global", "Damn, you again");
		// The game's own display wraps the sender in a grey color tag, unlike Listener's plain
		// format.
		Assert.True(RunUntil(() => other.Service() && ChatLines(header).Contains("<color=grey>" + otherName + ":</color> ****, you again")));
	}

	private static List<string> ChatLines(HeaderMenu header)
	{
		List<string> lines = new List<string>();
		// Passing true includes inactive lines.
		foreach (Text line in header.chatContainer.GetComponentsInChildren<Text>(true))
		{
			lines.Add(line.text);
		}
		return lines;
	}

	// The other player's client: the lines it gets.
	private class Listener : IChatClientListener
	{
		public ChatClient client;
		public ChatChannel channel;
		public List<string> messages = new List<string>();

		public bool Service()
		{
			client.Service();
			return true;
		}

		public void OnGetMessages(string channelName, string[] senders, object[] messages)
		{
			// senders and messages are parallel arrays, paired by index. The parameter hides the
			// field of the same name, so the field is reached through this.
			for (int i = 0; i < senders.Length; i++)
			{
				this.messages.Add(senders[i] + ": " + messages[i]);
			}
		}

		/// <summary>
		/// Only messages are needed, so the other callbacks do nothing.
		/// </summary>
		public void OnDisconnected() { }
		public void OnConnected() { }
		public void OnChatStateChange(ChatState state) { }
		public void OnPrivateMessage(string sender, object message, string channelName) { }
		public void OnSubscribed(string[] channels, bool[] results) { }
		public void OnUnsubscribed(string[] channels) { }
		public void OnStatusUpdate(string user, int status, bool gotMessage, object message) { }
	}
}
