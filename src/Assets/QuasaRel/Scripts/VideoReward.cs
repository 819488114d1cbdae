/*
 * Runs the video reward screen. The first firepit click hides the title, stops music, plays a
 * Vungle ad tagged with the player id and then shows an OK button; later clicks are ignored.
 */
using UnityEngine;
using System.Collections;

public class VideoReward : MonoBehaviour
{
	public GameObject firepit;
	public GameObject title;
	public GameObject OKButton;
	private bool opened = false;

	void Start()
	{
		HeaderMenu.Instance.HideHeader();
		HeaderMenu.ShowHelp(HeaderMenu.HelpID.videoRewards);
        Utility.FreeMemory();
	}

	public void OnFirepitClicked()
	{
		if (!opened)
		{
			opened = true;
			title.SetActive(false);
			CoroutineManager.Start(DoAnimation());
		}
	}

	public IEnumerator DoAnimation()
	{
		AudioManager.Instance.Stop();
		Vungle.playAd(true, string.Empty + GameManager.Instance.playerId, 6);
		yield return (3f);
		OKButton.SetActive(true);
		yield break;
	}

	void OnEnable ()
	{
		// These handlers are added here and removed in OnDisable, so ad events stop reaching this
		// screen once it is disabled.
		Vungle.onAdStartedEvent += onAdStartedEvent;
		Vungle.onAdFinishedEvent += onAdFinishedEvent;
	}

	void OnDisable ()
	{
		Vungle.onAdStartedEvent -= onAdStartedEvent;
		Vungle.onAdFinishedEvent -= onAdFinishedEvent;
	}
	private void onAdStartedEvent()
	{
		Debug.Log("Vungle onAdStartedEvent");
	}


	private void onAdFinishedEvent(AdFinishedEventArgs args)
	{
		Debug.Log("Vungle onAdEndedEvent");
		HeaderMenu.ShowMessageOK(I2.Loc.ScriptLocalization.VIDEO_REWARD_RESULT, onAdEndedOK);

	}

	public void onAdEndedOK()
	{
		// The ad finishing (after its message) and the OK button both land here. WorldMap compares
		// this time plus 300 seconds with now before it offers another video.
		GameManager.lastVideoReward = System.DateTime.Now;
		GamePrefs.SetString("lastVideoReward", System.DateTime.Now.ToString());
		GameManager.LoginRefresh(5f);
		GameManager.LoginRefresh(30f);
		if (BuildConfig.enableCampaigns) {
			GameManager.LoadScene("Campaign");
		} else {
			GameManager.LoadScene("WorldMap");
		}
	}

	public void OnButtonOK()
	{
		onAdEndedOK();
	}
}
