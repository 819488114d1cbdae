/*
 * Drives the campaign map screen: it shows the player's gold, crystals, hero and experience, marks
 * stars and reward chests from saved progress, and opens a detail panel for the mission clicked.
 * Start fills the header values and asks GameManager for the campaign list; OnGotCampaigns runs
 * when that list arrives and reads the comma-separated star string in playerCampaignProgress.
 * OnMissionClick picks the CampaignInfo for the next difficulty of that mission and
 * SetMissionDetails stores it in currentCampaign. The dialogue and battle buttons then copy fields
 * from currentCampaign into static state before loading another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CampaignManager : MonoBehaviour{
  public Text mapName;
  public Text goldText;
  public Text crystalsText;
  /// <summary>
  /// Indexed by mission number minus one; each entry has children named "star N off" and "star N
  /// on" for N from 1 to 3.
  /// </summary>
  public GameObject[] missions;
  public Text progressStars;
  /// <summary>
  /// chests, chestsOpen and neededStars are parallel arrays for three reward tiers.
  /// </summary>
  public GameObject[] chests;
  public GameObject[] chestsOpen;
  public Text[] neededStars;
  public Image heroIcon;
  public RectTransform expBar;
  public Text expText;

  public GameObject missionDetails;
  public GameObject fade;
  public Text missionName;
  public Image missionHero1;
  public Image missionHero2;
  /// <summary>
  /// These three arrays are indexed by difficulty, star value minus one.
  /// </summary>
  public GameObject[] missionOnBg;
  public Text[] missionDiffText;
  public GameObject[] missionStarOn;
  public Text missionObjective;
  public Text missionExp;
  public Text missionGold;

  /// <summary>
  /// Mission last opened in the detail panel; the dialogue and battle buttons read it.
  /// </summary>
  private CampaignInfo currentCampaign = new CampaignInfo();

  void Start () {
    goldText.text = "" + GameManager.Instance.playerMoney;
    crystalsText.text = "" + GameManager.Instance.playerShadowCrystals;
    heroIcon.sprite = GameManager.GetHeroImage( QuasaRelCard.GetNormalizedHero( GameManager.GetPlayerDeck(), true ) );
    missionHero1.sprite = heroIcon.sprite;
    
    // OnGotCampaigns is passed as a callback, so the map and progress are filled only after the
    // list arrives.
    GameManager.GetCampaigns( OnGotCampaigns );
    
    AudioManager am = AudioManager.Instance;
    am.ClearPlayList();
    am.AddSongToPlayList( "Menu2" );
    am.AddSongToPlayList( "MenuTheme" );
    am.Play();
  }
  void OnGotCampaigns () {
    // One map entry is left out of the count and each mission is worth three stars; with six
    // entries numMissions is 15 and the chest thresholds are 5, 10 and 15.
    int numMissions = (missions.Length-1) * 3;
    progressStars.text = "0/"+numMissions;
    neededStars[0].text = ""+ numMissions / 3;
    neededStars[1].text = "" + 2 * numMissions / 3;
    neededStars[2].text = "" + numMissions;

        
    int currentEXP = GameManager.Instance.playerExp;
    int neededEXP = GameManager.ExpForNextLevel( GameManager.Instance.playerLevel );
    float amountEXP = (float) currentEXP / (float) neededEXP;
    // Mathf.Lerp clamps its fraction to 0 to 1; with 50 of 100 experience the bar ends at about
    // 79.8.
    expBar.anchoredPosition = new Vector2( Mathf.Lerp( -61.12f, 220.75f, amountEXP ), expBar.anchoredPosition.y );

    expText.text = "" + currentEXP + "/" + neededEXP;

    // Get progress
    string[] mps = GameManager.Instance.playerCampaignProgress.Split( new char[]{ ',' }, System.StringSplitOptions.RemoveEmptyEntries);
    int totalStars = 0;
    // Progress "3,1" gives mission 0 three lit stars and mission 1 one, totalling 4; a non-numeric
    // entry makes int.Parse throw.
    for ( int x = 0; x < 5; x++) {
      if (mps.Length > x) {
        missions[x].SetActive( true );
        for ( int y = 1; y <= 3; y++ ) {
          if (int.Parse( mps[x] ) >= y) {
            totalStars++;
            missions[x].transform.FindChild( "star "+y+" off" ).gameObject.SetActive( false );
            missions[x].transform.FindChild( "star "+y+" on" ).gameObject.SetActive( true );
          }
        }
      } else if (mps.Length < x) {
        missions[x].SetActive( false );
      }
    }

    // Set progress
    progressStars.text = "" + totalStars + "/" + numMissions;
    for ( int i = 0; i < 3; i++ ) {
      // Thresholds are read back from the labels written above, so those labels must stay plain
      // numbers.
      if (totalStars >= int.Parse( neededStars[i].text )) {
        chests[i].SetActive( false );
        chestsOpen[i].SetActive( true );
      }
    }
    HeaderMenu.Instance.HideHeader();
    GameManager.GetAnnouncements();
  }
  void Update () {

  }
  public void OnMissionClick ( int missionNum ) {
    Debug.Log ( "**** MissionClick "+missionNum );
    string[] mps = GameManager.Instance.playerCampaignProgress.Split( new char[]{ ',' }, System.StringSplitOptions.RemoveEmptyEntries );
    // missionNum is 1-based; the chosen difficulty is stars already earned plus one, capped at 3.
    // With progress "3,1", mission 2 gives star 2, mission 1 gives 3, and mission 3 gives 1.
    int star = 1;
    if (mps.Length < missionNum) {
      star = 1;
    } else {
      star = int.Parse( mps[missionNum-1] ) + 1;
    }
    if (star == 4) {
      star = 3;
    }

    foreach( CampaignInfo ci in GameManager.campaigns ) {
      // If no campaign matches, the panel still opens, showing whatever the previous mission left
      // in it.
      if (ci.mission == missionNum && ci.star == star) {
        SetMissionDetails( ci );
        break;
      }
    }

    missionDetails.SetActive( true );
    fade.SetActive( true );
  }
  public void OnCrystalsClick () {
    GameManager.forceBuyCrystals = true;
    GameManager.LoadScene( "Merchant" );
  }
  public void OnHeroClick () {
    HeaderMenu.Instance.ShowStatus();
  }
  void SetMissionDetails ( CampaignInfo ci ) {
    currentCampaign = ci;
    missionName.text = ci.name;
    missionObjective.text = ci.objective;

    // Display player heros
    missionHero1.sprite = GameManager.GetHeroImage( GameManager.GetPlayerDeck()[0] );
    // The first entry of the enemy deck is taken as its hero id; a value that fails to parse
    // leaves 0.
    string[] deckCards = ci.deck.Split( new char[]{ ',' }, System.StringSplitOptions.RemoveEmptyEntries );
    int heroNum = 0;
    int.TryParse( deckCards[0], out heroNum );
    missionHero2.sprite = GameManager.GetHeroImage( heroNum );

    // Parse rewards
    string[] rewards = ci.reward.Split( new char[]{ ',' }, System.StringSplitOptions.RemoveEmptyEntries );
    int goldReward = 0;
    int xpReward = 0;
    // A reward string "100g,50xp" gives 100 gold and 50 experience; a later entry of the same kind
    // overwrites an earlier one.
    for (int i = 0; i < rewards.Length; i++) {
      if (rewards[i].EndsWith( "g" )) {
        string stringValue = rewards[i].Replace( "g", string.Empty );
        int.TryParse( stringValue, out goldReward );
      } else if (rewards[i].EndsWith( "xp" )) {
        string stringValue = rewards[i].Replace( "xp", string.Empty );
        int.TryParse( stringValue, out xpReward );
      } else {
        Debug.LogWarning( "Unknown mission reward: "+rewards[i] );
      }
    }
    missionGold.text = ""+goldReward;
    missionExp.text = ""+xpReward;

    // Display stars
    if (ci.star == 1) {
      missionOnBg[0].SetActive( true );
      missionOnBg[1].SetActive( false );
      missionOnBg[2].SetActive( false );
      missionDiffText[0].color = Color.white;
      missionDiffText[1].color = Color.gray;
      missionDiffText[2].color = Color.gray;
      missionStarOn[0].SetActive( false );
      missionStarOn[1].SetActive( false );
      missionStarOn[2].SetActive( false );
    } else if (ci.star == 2) {
      missionOnBg[0].SetActive( false );
      missionOnBg[1].SetActive( true );
      missionOnBg[2].SetActive( false );
      missionDiffText[0].color = Color.gray;
      missionDiffText[1].color = Color.white;
      missionDiffText[2].color = Color.gray;
      missionStarOn[0].SetActive( true );
      missionStarOn[1].SetActive( false );
      missionStarOn[2].SetActive( false );
    } else if (ci.star == 3) {
      missionOnBg[0].SetActive( false );
      missionOnBg[1].SetActive( false );
      missionOnBg[2].SetActive( true );
      missionDiffText[0].color = Color.gray;
      missionDiffText[1].color = Color.gray;
      missionDiffText[2].color = Color.white;
      missionStarOn[0].SetActive( true );
      missionStarOn[1].SetActive( true );
      if (ci.playerCompleted) {
        missionStarOn[2].SetActive( true );
      } else {
        missionStarOn[2].SetActive( false );
      }
    }
  }
  public void OnDetailsCancel () {
    missionDetails.SetActive( false );
    fade.SetActive( false );
  }
  public void OnDetailsDialogue () {
    // These static fields must be set before the scene loads, since CampaignDialogue reads them
    // there.
    CampaignDialogue.backgroundName = currentCampaign.background;
    CampaignDialogue.text = currentCampaign.dialog;
    GameManager.LoadScene( "CampaignDialogue" );
  }
  public void OnDetailsBattle () {
    Debug.Log( "OnDetailsBattle" );
    // Battle state is reset before Gameplay loads: mid 0, empty history, turn 0 and not observing,
    // with the enemy deck and setup taken from the chosen mission.
    GameManager.qid = currentCampaign.id;
    GameManager.mid = 0;
    GameManager.mpHistory = string.Empty;
    GameManager.mpTurnIndex = 0;
    GameManager.mpIsObserving = false;
    GameManager.SetEnemyDeck( currentCampaign.deck );
    GameManager.missionSetup = currentCampaign.setup;
    GameManager.LoadScene( "Gameplay" );
  }
}
