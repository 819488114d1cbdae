/*
 * Runs the daily-reward screen. On start it hides the header, shows help, waits for the server to
 * fill GameManager.playerDailyRewardCard and sets that card face. Clicking the chest plays its
 * animation and a coroutine that reveals the card, shows OK, starts a rarity banner, then clears
 * the reward state and stores the time. OnGUI draws the banner with fades while Update counts it
 * down. OK loads the next scene.
 */
using UnityEngine;
using System.Collections;

public class DailyReward : MonoBehaviour
{
	public GameObject chest;
	public GameObject card;
	BasicCard cardScript;

	private const float NOTIFY_TIME = 2;
	private string notificationMsg = string.Empty;
	private float notificationCountdown = 0;

    public GameObject title;
    public GameObject OKButton;

	public void Start()
	{
		CoroutineManager.Start(_Start());
	}
	
	IEnumerator		_Start()
	{
		HeaderMenu.Instance.HideHeader();
		HeaderMenu.ShowHelp(HeaderMenu.HelpID.dailyRewards, null);

		// wait for card to be received from the server
		while (GameManager.Instance.playerDailyRewardCard == 0)
		{
			yield return 0.3f;
		}
		cardScript = card.GetComponent<BasicCard>();
		cardScript.SetCard(GameManager.Instance.playerDailyRewardCard);
        GameManager.LoginRefresh(5);
        GameManager.LoginRefresh(30);
    }

	public void Update()
	{
		if (notificationCountdown > 0)
		{
			notificationCountdown -= Time.deltaTime;
			if (notificationCountdown <= 0)
			{
				notificationMsg = string.Empty;
				notificationCountdown = 0;
			}
		}
	}

	public void OnChestClicked()
	{

        title.SetActive(false);
        chest.GetComponent<Animation>().Play("open");
			
		CoroutineManager.Start(DoAnimation());

	}

	public IEnumerator DoAnimation()
	{
		// The chest can be clicked before the card arrives, so the reveal waits for it too.
		while (GameManager.Instance.playerDailyRewardCard == 0)
		{
			yield return 0.3f;
		}
		yield return 0.5f;

		card.SetActive(true);

		// slide card off to the right
		sTween.moveTo(card, 0.5f, 0, 0, 1, 13.55f);
		sTween.rotateTo(card, 0.5f, 0.5f, 90f, 180f, 0);

		sTween.moveTo(card, 0.5f, 0.5f, 0, 0, 2.8f);

		yield return 1f;

        OKButton.SetActive(true);

		// The banner only starts when a rarity name is returned; an empty name shows nothing.
		string rarity = OpenPackManager.GetRarityName(GameManager.Instance.playerDailyRewardCard);
		if (rarity != string.Empty)
		{
			notificationMsg = rarity;
			notificationCountdown = NOTIFY_TIME;
		}

		// The card is reset to 0 and the flag cleared after the reveal, marking the reward as
		// claimed.
		GameManager.Instance.playerDailyRewardAvailable = false;
		GameManager.Instance.playerDailyRewardCard = 0;

		GameManager.lastVideoReward = System.DateTime.Now;
		GamePrefs.SetString("lastVideoReward", System.DateTime.Now.ToString());
    }

	public void OnGUI()
	{
		int scale = GameManager.GetGUIScale();
		
		if (notificationCountdown > 0)
		{
			GUISkin skin = GameManager.GetGUISkin();

			Rect rect = new Rect();
			rect.width = 480*scale;
			rect.height = 48*scale;
			rect.x = (Screen.width-rect.width)/2;
			rect.y = 50*scale;
			if (Screen.width == 1024)
				rect.y += 50;

			// The banner lasts NOTIFY_TIME (2 s): it fades in over the first 0.5 s and out over
			// the last 0.5 s. At a countdown of 1.75, alpha is (2−1.75)/0.5 = 0.5; at 0.25, alpha
			// is 0.5 again.
			float alpha = 1;
			if (notificationCountdown > 1.5f)
				alpha = Mathf.Lerp(0, 1, (NOTIFY_TIME-notificationCountdown)/0.5f);
			else
			if (notificationCountdown < 0.5f)
				alpha = Mathf.Lerp(1, 0, (0.5f-notificationCountdown)/0.5f);

			// The colour is chosen by rarity text. Any other text keeps the current GUI.color with
			// no alpha applied.
			if (notificationMsg == "Uncommon" || notificationMsg == "Hero")
				GUI.color = new Color(30.0f/255.0f,255.0f/255.0f,0, alpha);
			else
			if (notificationMsg == "Rare" || notificationMsg == "Card Sleeves")
				GUI.color = new Color(0,0.5f,255.0f/255.0f, alpha);
			else
			if (notificationMsg == "Epic" || notificationMsg == "Foil")
				GUI.color = new Color(176.0f/255.0f,72.0f/255.0f,248.0f/255.0f, alpha);
			else
			if (notificationMsg == "Legendary")
				GUI.color = new Color(255.0f/255.0f,174.0f/255.0f,0, alpha);
			
			GUI.DrawTexture(rect, HeaderMenu.Instance.notificationBG);
			var oldStyle = GUI.skin.label.alignment;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(rect, notificationMsg);
			GUI.skin.label.alignment = oldStyle;
			// Restoring white stops the tint from carrying over into later GUI drawing.
			GUI.color = new Color(1,1,1,1f);
		}

		GameManager.GetNewGUISkin();
	}

    public void OnButtonOK()
    {
        if (BuildConfig.enableCampaigns)
            GameManager.LoadScene("Campaign");
        else
            GameManager.LoadScene("WorldMap");
    }
}
