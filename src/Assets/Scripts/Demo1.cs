using UnityEngine;
using UnityEngine.SceneManagement;

// This class is used by the main menu to load the 
// demo scenes.
public class Menu : MonoBehaviour 
{
	public void ButtonClicked(int levelIndex)
	{
		SceneManager.LoadScene(levelIndex);
	}
}
