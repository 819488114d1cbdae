using System;
using System.Threading;
using SharpUnit;
using UnityEngine;
using UnityEngine.SceneManagement;

// A test of the client against the server stand-in, started once on a free port; frames run
// as the host runs them, the server answering meanwhile.
public abstract class ServerTestCase : TestCase
{
	private static GameServer.Server server;
	private static int accounts;

	public override void SetUp()
	{
		if (server == null)
		{
			server = GameServer.Server.Start(0);
		}
		BuildConfig.url = server.Url;
		BuildConfig.cardsBaseUrl = server.Url + "/cards/";
		TearDown();
		PlayerLoop.PlaceInScene(typeof(HeaderMenu), "HeaderMenu", typeof(InputFieldSE));
	}

	// The scene goes, and the header menu, which is kept through scenes, with its panels.
	public override void TearDown()
	{
		PlayerLoop.UnloadScene();
		SceneManager.pendingScene = null;
		while (GameObject.Find("HeaderMenu") != null)
		{
			UnityEngine.Object.Destroy(GameObject.Find("HeaderMenu"));
		}
	}

	// Runs frames until the condition holds; false when it does not within a minute.
	protected static bool RunUntil(Func<bool> done)
	{
		for (int i = 0; i < 6000 && !done(); i++)
		{
			PlayerLoop.Frame(0.1f);
			Thread.Sleep(10);
		}
		return done();
	}

	// Types the texts into the text fields drawn, the first into the first, and so on.
	protected static void Type(params string[] fields)
	{
		for (int i = 0; i < fields.Length; i++)
		{
			GUI.pendingTextField = i + 1;
			GUI.pendingText = fields[i];
			Assert.True(RunUntil(() => GUI.pendingText == null));
		}
		GUI.pendingTextField = 0;
	}

	// A new account with a hero, logged in; its email, which begins with the prefix.
	protected static string NewPlayer(int portrait, string prefix = "player")
	{
		string email = prefix + (++accounts) + "@example.org";
		LoginReceiver receiver = new GameObject("Receiver").AddComponent<LoginReceiver>();
		GameManager.CreateAccount(email, "secret", receiver.gameObject);
		Assert.True(RunUntil(() => receiver.answer != null));
		Assert.AreEqual("OK", receiver.answer);
		GameManager.CreateHero("Hero" + accounts, portrait);
		Assert.True(RunUntil(() => SceneManager.pendingScene == "Loading"));
		SceneManager.pendingScene = null;
		return email;
	}

	// Logs in again as the account of that email; the answer the login screen gets.
	protected static string Login(string email)
	{
		LoginReceiver receiver = new GameObject("Receiver").AddComponent<LoginReceiver>();
		GameManager.Login(email, "secret", receiver.gameObject);
		Assert.True(RunUntil(() => receiver.answer != null));
		return receiver.answer;
	}

	public class LoginReceiver : MonoBehaviour
	{
		public string answer;

		public void OnLogin(string result)
		{
			answer = result;
		}
	}
}
