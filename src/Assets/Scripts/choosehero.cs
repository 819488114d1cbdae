/*
 * Runs the new-hero screen. Ten portraits fan out around the selected one, then a naming panel
 * collects a name and sends it with the portrait choice to create the hero. CardClick, triggered
 * by a portrait click, fans the portraits and sets the class hint. OnButtonNext hides all but the
 * chosen portrait and requests name suggestions. OnButtonSubmit sends the hero, ignoring further
 * submits while contactingServer is true.
 */
using UnityEngine;
using I2.Loc;

public class ChooseHero : MonoBehaviour {
	
	public GameObject[] portraits;
	
	public GameObject choosePanel;
	public UnityEngine.UI.Text choosePanelHint;
	
	public GameObject namePanel;
	public InputFieldSE  namePanelInput;
	public UnityEngine.UI.Text  namePanelErrorMsg;
	public GameObject		namePanelSuggestionLabel;
	public UnityEngine.UI.Text  namePanelSuggestions;

	public static ChooseHero	instance;
	
	/// <summary>
	/// Index 0–9 of the selected portrait. It is static, so it keeps its value across instances.
	/// </summary>
	private static int showing = 0;
	private static bool gettingName = false;
	
	public static string infoMessage = string.Empty;

	public static bool contactingServer = false;
	private string playerName = string.Empty;


	public void 	Start()
	{
		instance = this;
		GameManager.screenManagerObject = gameObject;
		infoMessage = string.Empty;

		contactingServer = false;
	}
	
	public static void CardClick(int cardNumber)
	{
		// Clicking a portrait while naming restores every portrait and health marker and returns
		// to the choose panel.
		if (gettingName)
		{
			for (int n = 0; n < 10; n++)
			{
				var v = instance.portraits[n].transform.Find("health");
				if (v)
					v.gameObject.SetActive(true);

				instance.portraits[n].SetActive(true);
			}
			sTween.moveTo(instance.portraits[showing], 0.5f, 0f, 0f, 0f, 0f);
			gettingName = false;
			instance.namePanel.GetComponent<GEAnim>().MoveOut();
			instance.choosePanel.SetActive(true);
		}
		
		showing = cardNumber;
		
		Vector3 pos = new Vector3(15, -10, 0);
		Vector3 pos2 = new Vector3(-15, -10, 0);
		// Earlier portraits stack to the right, tilted 45°. For cardNumber 3, portraits 0, 1 and 2
		// go to (18,−13), (17,−12) and (16,−11). Later portraits stack left from (−15,−10),
		// stepping −1 on x and y each.
		for (int n = 0; n < cardNumber; n++)
		{
			pos.y = -(10 + (cardNumber - n));
			pos.x = 15 + (cardNumber - n);
			sTween.moveTo(instance.portraits[n], 0.5f, 0f, pos);
			sTween.rotateTo(instance.portraits[n], 0.5f, 0f, 0f, 0f, 45f);
		}
		sTween.moveTo(instance.portraits[cardNumber], 0.5f, 0f, Vector3.zero);
		sTween.rotateTo(instance.portraits[cardNumber], 0.5f, 0f, 0f, 0f, 0f);
		for (int n = cardNumber + 1; n < 10; n++)
		{
			sTween.moveTo(instance.portraits[n], 0.5f, 0f, pos2);
			sTween.rotateTo(instance.portraits[n], 0.5f, 0f, 0f, 0f, -45f);
			pos2.x--;
			pos2.y--;
		}
		
		// Portraits pair up by class: 0–1, 2–3, 4–5, 6–7, and 8–9 as the fallback.
		if (showing == 0 || showing == 1)
			instance.choosePanelHint.text = ScriptLocalization.CHOOSE_WARRIOR;
		else
		if (showing == 2 || showing == 3)
			instance.choosePanelHint.text = ScriptLocalization.CHOOSE_HUNTER;
		else
		if (showing == 4 || showing == 5)
			instance.choosePanelHint.text = ScriptLocalization.CHOOSE_MAGE;
		else
		if (showing == 6 || showing == 7)
			instance.choosePanelHint.text = ScriptLocalization.CHOOSE_PRIEST;
		else
			instance.choosePanelHint.text = ScriptLocalization.CHOOSE_ROGUE;
	}
	
	// Go to the naming panel when Next button is clicked
	public void OnButtonNext()
	{
		for (int n = 0; n < 10; n++)
		{
		    var v = portraits[n].transform.Find("health");
		    if (v)
			    v.gameObject.SetActive(false);
			
			portraits[n].SetActive(false);
		}
		var m = portraits[showing].transform.Find("health");
		if (m)
		    m.gameObject.SetActive(true);

        portraits[showing].SetActive(true);
		sTween.moveTo(portraits[showing], 0.5f, 0f, 4.8f, 0f, 0f);
		gettingName = true;
		choosePanel.SetActive(false);
		namePanel.SetActive(true);
		namePanelErrorMsg.text = string.Empty;
		namePanelSuggestions.text = string.Empty;
		namePanelSuggestionLabel.SetActive(true);

		bool male = true;
		// Odd indices request female name suggestions and even ones male.
		if ((showing % 2) == 1)
			male = false;
		
		GameManager.SuggestPlayerNames(male);
	}
	
	// Create the hero when Submit button is clicked
	public void OnButtonSubmit()
	{
	    if (!contactingServer)
	    {
	        contactingServer = true;
	        
		    playerName = namePanelInput.text;

		    // The server gets the portrait index plus one, so portrait 0 is sent as 1.
		    GameManager.CreateHero(playerName, showing+1);
	    }
	}

	public void OnButtonRefreshSuggestions()
	{
		namePanelSuggestions.text = string.Empty;

		bool male = true;
		if ((showing % 2) == 1)
			male = false;

		GameManager.SuggestPlayerNames(male);
	}
}
