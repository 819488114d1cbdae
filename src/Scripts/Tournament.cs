using UnityEngine;

// The "Tournaments" screen.
public class Tournament : MonoBehaviour
{
	// Whether the player's tournament game has been started from this screen.
	public static bool isStartMatch;
}
