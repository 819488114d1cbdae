/*
 * Holds UI references for one lobby list row, and passes the row's lobbyId to its Lobby manager
 * when clicked.
 */
using UnityEngine;
using UnityEngine.UI;

public class LobbyListItem : MonoBehaviour {

	public Text player1Name;
	public Image player1Hero;
	public Image player1Frame;
	public Image player1FrameEpic;
	public Text status;

	public Text player2Name;
	public Image player2Hero;
	public Image player2Frame;
	public Image player2FrameEpic;

	public Lobby manager;
	public int lobbyId;

	public void OnClick() {
		// Clicks are ignored while the shared countdown is still positive.
		if (GameManager.buttonPressCountdown > 0)
			return;
		manager.OnListItemClick(lobbyId);
	}
}
