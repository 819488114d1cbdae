/*
 * Two tests of friend requests. In the first, a second player asks the first; the first logs in
 * and accepts; the second logs back in and sees them as friends. The second test checks the error
 * texts for an unknown name and for accepting a request that was never made. After each request,
 * the waits poll HasFriend or the OK panel text.
 */
using SharpUnit;

// Friend requests between two accounts, through GameManager's friends list, against the server
// stand-in.
public class Friends_Test : ServerTestCase
{
	[Test]
	public void TestAcceptedRequestShowsBothAsFriends()
	{
		string firstEmail = NewPlayer(6);
		string first = GameManager.Instance.playerName;
		string secondEmail = NewPlayer(7);
		string second = GameManager.Instance.playerName;
		// The second player is the current one, so the request goes from them to the first; on
		// their side it shows as "waiting".
		GameManager.AddFriend(GameManager.Instance.playerId, first);
		Assert.True(RunUntil(() => HasFriend(first, "waiting")));

		Assert.AreEqual("OK", Login(firstEmail));
		// After the login, the list is reloaded, and the request appears there as "confirm".
		GameManager.LoadAllFriend(GameManager.Instance.playerId);
		Assert.True(RunUntil(() => HasFriend(second, "confirm")));
		GameManager.AcceptFriend(GameManager.Instance.playerId, second);
		Assert.True(RunUntil(() => HasFriend(second, "friend")));

		Assert.AreEqual("OK", Login(secondEmail));
		GameManager.LoadAllFriend(GameManager.Instance.playerId);
		Assert.True(RunUntil(() => HasFriend(first, "friend")));
		// Exactly one entry, so accepting did not add a second one for the same player.
		Assert.AreEqual(1, GameManager.friends.Count);
	}

	[Test]
	public void TestServerRefusesUnknownPlayerAndUnaskedAccept()
	{
		NewPlayer(8);
		// Cleared, so the wait sees only the new error.
		HeaderMenu.Instance.okPanelText.text = string.Empty;
		GameManager.AddFriend(GameManager.Instance.playerId, "Nobody");
		Assert.True(RunUntil(() => HeaderMenu.Instance.okPanelText.text != string.Empty));
		Assert.AreEqual("There is no player named Nobody.", HeaderMenu.Instance.okPanelText.text);

		HeaderMenu.Instance.okPanelText.text = string.Empty;
		// The player's own name: nobody has asked, so the accept is refused.
		GameManager.AcceptFriend(GameManager.Instance.playerId, GameManager.Instance.playerName);
		Assert.True(RunUntil(() => HeaderMenu.Instance.okPanelText.text != string.Empty));
		Assert.AreEqual(GameManager.Instance.playerName + " has not asked to be your friend.", HeaderMenu.Instance.okPanelText.text);
	}

	private static bool HasFriend(string name, string state)
	{
		// Both name and state must match in the same entry.
		return GameManager.friends.Exists(f => f.name == name && f.state == state);
	}
}
