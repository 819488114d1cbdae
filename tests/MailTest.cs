/*
 * Drives the mail screen by pressing drawn labels and running frames until a condition holds: one
 * test sends from a second player, then logs in as the recipient to read and delete the message;
 * the other checks the server's refusal texts. Send reopens the inbox each time.
 */
using SharpUnit;
using UnityEngine;

// Mail between two accounts, through the mail screen (src/message.cs) as the host drives it,
// against the server stand-in.
public class Mail_Test : ServerTestCase
{
	[Test]
	public void TestSentMessageIsInRecipientsInboxAndIsDeleted()
	{
		// The returned email is kept to log back in as the recipient; its name is read before the
		// next player replaces it.
		string recipientEmail = NewPlayer(1);
		string recipient = GameManager.Instance.playerName;
		NewPlayer(2);
		Send(recipient, "Greetings", "Shall we duel?");
		Assert.AreEqual("Your message has been sent to " + recipient + ".", HeaderMenu.Instance.okPanelText.text);
		HeaderMenu.Instance.OnButtonOkPanelOk();

		Assert.AreEqual("OK", Login(recipientEmail));
		Assert.AreEqual(1, GameManager.unreadMessages);
		OpenInbox();
		Assert.True(Press("Greetings"));
		// Opening the message is what clears the unread count.
		Assert.True(RunUntil(() => GameManager.unreadMessages == 0));
		Assert.True(Press("Delete"));
		Assert.True(RunUntil(() => Message.CurrentState == Message.State.ViewInbox && !GUI.drawnLabels.Contains("Greetings")));

		OpenInbox();
		Assert.True(GUI.drawnLabels.Contains("Compose"));
		Assert.False(GUI.drawnLabels.Contains("Greetings"));
	}

	[Test]
	public void TestServerRefusesUnknownRecipientAndEmptyMessage()
	{
		NewPlayer(3);
		Send("Nobody", "Hello", "Anyone there?");
		Assert.AreEqual("There is no player named Nobody.", HeaderMenu.Instance.okPanelText.text);
		HeaderMenu.Instance.OnButtonOkPanelOk();

		Send(GameManager.Instance.playerName, "Hello", string.Empty);
		Assert.AreEqual("Please write a message.", HeaderMenu.Instance.okPanelText.text);
	}

	// The mail scene, its inbox drawn.
	private static void OpenInbox()
	{
		PlayerLoop.UnloadScene();
		PlayerLoop.PlaceInScene(typeof(Message), "Message");
		Assert.True(RunUntil(() => GUI.drawnLabels.Contains("Compose")));
	}

	// Composes and sends a message from the inbox, as typed into the fields To, Subject and Message.
	private static void Send(string to, string subject, string content)
	{
		OpenInbox();
		Assert.True(Press("Compose"));
		Type(to, subject, content);
		// Cleared so the wait below ends only on this send's answer, not an earlier one.
		HeaderMenu.Instance.okPanelText.text = string.Empty;
		Assert.True(Press("SEND"));
		Assert.True(RunUntil(() => HeaderMenu.Instance.okPanelText.text != string.Empty));
	}

	private static bool Press(string label)
	{
		GUI.pendingPress = label;
		// True once the pending label has been cleared within RunUntil's frames.
		return RunUntil(() => GUI.pendingPress == null);
	}
}
