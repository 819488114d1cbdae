using UnityEngine;

// The "Tournaments" screen: the player's tournament (GameManager.tid) - its round, its games and
// its champion - brought up to date every few seconds; the player's game of the round is joined
// once it is ready (GameManager.TournamentUpdate). A draft or meltdown tournament that waits for
// the decks sends the player to build one (DraftMode).
public class Tournament : MonoBehaviour
{
	private const float UPDATE_SECONDS = 5f;

	// Whether the player's tournament game has been started from this screen.
	public static bool isStartMatch;

	private float updateCountdown;

	public void Start()
	{
		GameManager.screenManagerObject = gameObject;
	}

	public void Update()
	{
		updateCountdown -= Time.deltaTime;
		if (updateCountdown > 0 || GameManager.tid == 0)
		{
			return;
		}
		updateCountdown = UPDATE_SECONDS;
		TournamentInfo info = GameManager.tournamentInfo;
		if (info.id == GameManager.tid && info.state == "choosing" && info.type != "normal")
		{
			GameManager.LoadScene("DraftMode");
			return;
		}
		isStartMatch = info.checkStartMatches();
		GameManager.TournamentUpdate(true);
	}

	public void OnGUI()
	{
		if (!HeaderMenu.CanDrawOtherGUI())
		{
			return;
		}
		TournamentInfo info = GameManager.tournamentInfo;
		GameManager.GetNewGUISkin();
		GameManager.GUILayoutTopCenter();
		GUILayout.Label("Tournament " + info.id + " (" + info.type + "): " + info.state + ", round " + info.round + ", " + info.cursize + "/" + info.size + " players");
		foreach (Tournament_Game game in info.ListTournamentGame.Values)
		{
			GUILayout.Label("Player " + game.Player1_ID + " - player " + game.Player2_ID + ": " + game.state);
		}
		if (!string.IsNullOrEmpty(info.champion))
		{
			GUILayout.Label("Champion: " + info.champion);
		}
		GameManager.GUILayoutTopCenterEnd();

		GameManager.GUILayoutBottomLeft();
		if (GUILayout.Button("Leave"))
		{
			GameManager.PressedGUIButton();
			GameManager.TournamentLeave();
		}
		GameManager.GUILayoutBottomLeftEnd();
	}
}
