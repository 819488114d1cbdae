using UnityEngine;
using UnityEngine.SceneManagement;

// This class is part of each example's demo script. It contains
// common functions that each example uses.
public class DemoBase : MonoBehaviour 
{
	// Useful for demoing on multiple resolutions, this allows
	// the demo to switch back to the main menu
	public void GotoMenu()
	{
		SceneManager.LoadScene("Menu");
	}
}
