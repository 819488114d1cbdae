/*
 * Runs the end-of-match screen. Start disconnects a connected SmartFox session, calls the
 * GameManager end method for the result named by endType, swaps the music for a result track and
 * ends MatchStats. Update counts loadingCountdown down and, when it reaches zero, picks the next
 * scene by the same rules as OnButtonOK. Start sets the countdown to 4 seconds for tournaments and
 * Close sets it to 0.3. Each frame Update also copies statsAnimator's values into the stats panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGame : MonoBehaviour
{
    public string endType;
    public StatsAnimator statsAnimator;
    public Text expTitleText, expText;
    public Image expBar;
    public Text goldText;
    public Text matchTimeText;
    public Text turnsPlayedText;
    public Text alliesTitleText, alliesText;
    public Image alliesBar;
    public Text abilitiesTitleText, abilitiesText;
    public Image abilitiesBar;
    public Text itemsTitleText, itemsText;
    public Image itemsBar;
    public Text damageTitleText, damageText;
    public Image damageBar;
    /// <summary>
    /// Seconds left before the screen leaves on its own; zero or less means no timed exit is
    /// pending.
    /// </summary>
    private float loadingCountdown;

    public void Close()
    {
        // Leaves through Update's countdown after about 0.3 seconds rather than at once, and
        // unlike OnButtonOK does not call Utility.FreeMemory.
        loadingCountdown = 0.3f;
    }

    // Use this for initialization
    public void Start()
    {
        Debug.Log("EndGame Start " + endType);

        if (GameManager.Instance.smartFox.IsConnected)
        {
            GameManager.SFSDisconnectGracefully();
        }

        // Only tournament matches leave on their own, after 4 seconds; otherwise the countdown
        // stays at zero and the screen waits for OK or Close.
        if (GameManager.tournamentInfo.id > 0)
        {
            this.loadingCountdown = 4f;
        }

        AudioManager am = AudioManager.Instance;
        // The playlist is cleared and stopped before the result track is queued, and Play runs
        // last. An endType other than the three strings calls no end method, queues nothing and
        // still calls Play on the emptied list.
        am.ClearPlayList();
        am.Stop();
        HeaderMenu.Instance.HideHeader();
        if (endType == "victory")
        {
            GameManager.EndGameVictory();
            am.AddSongToPlayList("Victory");
        }
        else if (endType == "defeat")
        {
            GameManager.EndGameLoss();
            am.AddSongToPlayList("Failure");
        }
        else if (endType == "draw")
        {
            GameManager.EndGameDraw();
            am.AddSongToPlayList("Failure");
        }
        MatchStats.Instance.End();
        am.Play();
    }

    // Update is called once per frame
    public void Update()
    {
        // The timer only ticks while positive, so it crosses zero on exactly one frame and the
        // scene is chosen once; from 0.3 at about 0.0167 seconds a frame, that takes roughly 18
        // frames.
        if (loadingCountdown > 0)
        {
            loadingCountdown -= Time.deltaTime;
            if (loadingCountdown <= 0)
            {
                // Nonzero mid goes to Tournaments when tournaments are enabled and tid is nonzero,
                // else to Lobby; zero mid goes to Campaign if campaigns are enabled, else to
                // WorldMap.
                if (GameManager.mid != 0)
                {
                    if (BuildConfig.enableTournament && GameManager.tid != 0)
                    {
                        // TOURNAMENT
                        Tournament.isStartMatch = false;
                        GameManager.tourNow.hasTour = true;
                        GameManager.LoadScene("Tournaments");
                    }
                    else
                    {
                        GameManager.LoadScene("Lobby");
                    }
                }
                else if (BuildConfig.enableCampaigns)
                {
                    GameManager.LoadScene("Campaign");
                }
                else
                {
                    GameManager.LoadScene("WorldMap");
                }
            }
        }

        // The panel is left untouched this frame when expTitleText or the animator is absent, or
        // the animator is not yet ready.
        if (expTitleText == null || statsAnimator == null) return;
        if (!statsAnimator.IsReady) return;

        expTitleText.text = statsAnimator.XpEarned;
        expText.text = statsAnimator.CurrentXp;
        expBar.fillAmount = statsAnimator.XpBar;
        goldText.text = statsAnimator.GoldEarned;
        matchTimeText.text = statsAnimator.MatchTime;
        turnsPlayedText.text = statsAnimator.TurnsPlayed;
        alliesTitleText.text = statsAnimator.AllyCountLabel;
        alliesText.text = statsAnimator.AllyCountText;
        alliesBar.fillAmount = statsAnimator.AllyCountBar;
        abilitiesTitleText.text = statsAnimator.AbillityCountLabel;
        abilitiesText.text = statsAnimator.AbillityCountText;
        abilitiesBar.fillAmount = statsAnimator.AbillityCountBar;
        itemsTitleText.text = statsAnimator.ItemCountLabel;
        itemsText.text = statsAnimator.ItemCountText;
        itemsBar.fillAmount = statsAnimator.ItemCountBar;
        damageTitleText.text = statsAnimator.TotalDmgLabel;
        damageText.text = statsAnimator.TotalDmgText;
        damageBar.fillAmount = statsAnimator.TotalDmgBar;
    }

    public void OnButtonOK()
    {
        // Memory is freed before the scene change; the timed path in Update goes to the same
        // scenes without this call.
        Utility.FreeMemory();
        if (GameManager.mid != 0)
        {
            if (BuildConfig.enableTournament && GameManager.tid != 0)
            {
                // TOURNAMENT
                Tournament.isStartMatch = false;
                GameManager.tourNow.hasTour = true;
                GameManager.LoadScene("Tournaments");
            }
            else
            {
                GameManager.LoadScene("Lobby");
            }
        }
        else if (BuildConfig.enableCampaigns)
        {
            GameManager.LoadScene("Campaign");
        }
        else
        {
            GameManager.LoadScene("WorldMap");
        }
    }
}
