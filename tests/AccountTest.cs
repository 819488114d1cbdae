using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

// The way in: an account is created, gets its hero and logs in again, through GameManager and
// the login screen, against the server stand-in.
public class Account_Test : ServerTestCase
{
	[Test]
	public void TestCreatedAccountLogsInWithItsDeck()
	{
		string email = NewPlayer(3);
		List<int> deck = GameManager.GetPlayerDeck();
		List<int> library = GameManager.GetPlayerLibrary();
		// The hero at index 0 plus 30 cards gives 31.
		Assert.AreEqual(31, deck.Count);
		Assert.AreEqual(CardTypeEnum.Hero, new QuasaRelCard(deck[0], 0).cardType);
		for (int i = 1; i < deck.Count; i++)
		{
			Assert.AreEqual(1, QuasaRelCard.CheckCard(deck[0], deck[i]));
			Assert.True(library.Contains(deck[i]));
		}

		LoginReceiver receiver = new GameObject("Receiver").AddComponent<LoginReceiver>();
		// Login sends the MD5 of "secret", and on "OK" ParsePlayer replaces the deck and library
		// from the reply.
		GameManager.Login(email, "secret", receiver.gameObject);
		Assert.True(RunUntil(() => receiver.answer != null));
		Assert.AreEqual("OK", receiver.answer);
		// Joining both lists compares their order as well as their contents.
		Assert.AreEqual(string.Join(",", deck), string.Join(",", GameManager.GetPlayerDeck()));
		Assert.AreEqual(string.Join(",", library), string.Join(",", GameManager.GetPlayerLibrary()));
	}

	[Test]
	public void TestWrongPasswordReachesLoginScreen()
	{
		string email = NewPlayer(1);
		// Any reply not starting with "OK" comes back whole as the error, and the screen shows it.
		Assert.AreEqual("Wrong password.", SubmitLoginPanel(email, "guess"));
		Assert.True(HeaderMenu.Instance.okCancelPanel.activeSelf);
	}

	[Test]
	public void TestRememberedLoginKeepsNoPasswordAndPlayLogsIn()
	{
		string email = NewPlayer(2);
		HeaderMenu header = HeaderMenu.Instance;
		header.loginLoginRememberMe.isOn = true;
		Assert.AreEqual("OK. Loading...", SubmitLoginPanel(email, "secret"));
		// The remembered login stores only the digest that LoginWithDigest sends, so the typed
		// password never appears in the prefs.
		Assert.False(GamePrefs.GetString("password").Contains("secret"));

		header.loginLoginMessage.text = string.Empty;
		header.OnButtonLoginPlay();
		Assert.True(RunUntil(() => header.loginLoginMessage.text != string.Empty));
		Assert.AreEqual("OK. Loading...", header.loginLoginMessage.text);
	}

	// An email with a plus reaches the server as it is typed, for the web API key and the chat.
	[Test]
	public void TestEmailWithPlusGetsAPIKeyAndChat()
	{
		HeaderMenu header = HeaderMenu.Instance;
		// ChatManager must exist before NewPlayer, or ChatLogin finds no Instance and the chat
		// never connects.
		header.gameObject.AddComponent<ChatManager>();
		PlayerLoop.Frame(0.1f);
		NewPlayer(6, "tom+");
		// Clearing the key lets RunUntil see a new one arrive; an error would open okPanel
		// instead.
		GameManager.Instance.playerAPIKey = string.Empty;
		header.OnButtonAPIKey();
		Assert.True(RunUntil(() => GameManager.Instance.playerAPIKey != string.Empty || header.okPanel.activeSelf));
		Assert.False(header.okPanel.activeSelf);
		Assert.True(RunUntil(() => ChatManager.Instance.chatClient.State == ExitGames.Client.Photon.Chat.ChatState.ConnectedToFrontEnd));
	}

	// The login screen's panel, filled and submitted; the message the screen answers with.
	private static string SubmitLoginPanel(string email, string password)
	{
		HeaderMenu header = HeaderMenu.Instance;
		PlayerLoop.PlaceInScene(typeof(LoginScreen), "LoginScreen");
		PlayerLoop.Frame(0.1f);
		header.loginLoginEmail.text = email;
		header.loginLoginPassword.text = password;
		header.OnButtonLoginSubmit();
		Assert.True(RunUntil(() => header.loginLoginMessage.text != string.Empty));
		return header.loginLoginMessage.text;
	}

	[Test]
	public void TestServerRefusesTakenEmailAndEmptyName()
	{
		string email = NewPlayer(5);
		LoginReceiver receiver = new GameObject("Receiver").AddComponent<LoginReceiver>();
		GameManager.CreateAccount(email, "other", receiver.gameObject);
		Assert.True(RunUntil(() => receiver.answer != null));
		Assert.AreEqual("An account with this email exists already.", receiver.answer);

		receiver.answer = null;
		GameManager.CreateAccount("new" + email, "secret", receiver.gameObject);
		Assert.True(RunUntil(() => receiver.answer != null));
		ChooseHero.infoMessage = string.Empty;
		GameManager.CreateHero(string.Empty, 2);
		Assert.True(RunUntil(() => ChooseHero.infoMessage != string.Empty));
		Assert.AreEqual("Please enter a name for your hero.", ChooseHero.infoMessage);
		// A failed request changes nothing, so the new account still has no cards.
		Assert.AreEqual(0, GameManager.GetPlayerLibrary().Count);
		GameManager.CreateHero("Named" + email, 2);
		Assert.True(RunUntil(() => GameManager.GetPlayerLibrary().Count > 0));
	}
}
