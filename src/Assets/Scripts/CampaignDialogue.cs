/*
 * Plays a scripted dialogue cutscene. A coroutine first downloads one avatar texture per speaker
 * named in the text, then downloads a platform-specific asset bundle and loads its scene
 * additively. A state machine then takes over: Update advances the timed states, OnClick steps
 * through lines and starts hiding the panel, and OnGUI draws the black fade overlay. All states
 * share timeElapsed and curLine. After the final fade the Campaign scene is loaded, and OnDestroy
 * unloads the bundle.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CampaignDialogue : MonoBehaviour {
  // Prefabs
  public Texture2D fadeTexture;
  public Image progressBar;
  public GameObject dialoguePanel;
  public RawImage avatarLeft;
  public RawImage avatarRight;
  public Text avatarName;
  public Text dialogueText;

  // Data
  public static string backgroundName = "se201";
  /// <summary>
  /// Each newline-separated line is one dialogue line. The text before its first colon is the
  /// speaker, used as the avatar key and, with spaces removed, as the avatar file name, e.g.
  /// "Corrupted Angel" becomes "CorruptedAngel.png".
  /// </summary>
  public static string text = "Corrupted Angel: Greetings, human. I have come to warn you about the dark times ahead. I advise you to listen carefully...\n"
      + "Corrupted Angel: The crystals you found buried deep in the ground have great power, but at a cost. The dark portals are already opening around Balor.\n"
      + "Corrupted Angel: You must begin your training now, there is no time to spare."
      ;
  #region Private Variables
  private const float secondsToFade = 2f;   // Fade in duration
  private const float secondsToPause = 1f;   // Pause duration after fade in
  private const float secondsToAnimate = 1f;// Time to animate dialogue box in
  /// <summary>
  /// At 1300 characters per minute, 0.5 seconds of typing reveals (int)(1300 * 0.5 / 60) = 10
  /// characters.
  /// </summary>
  private const int CPM = 1300;             // Characters per minute to type out dialogue windows box in
  /// <summary>
  /// Seconds accumulated by Update in the current state; the timed transitions reset it to zero.
  /// </summary>
  private float timeElapsed;
  private AssetBundle backgroundBundle;
  /// <summary>
  /// Update has no branch for LOADING or WAITING; Load leaves LOADING and OnClick leaves WAITING.
  /// </summary>
  private CutsceneStateEnum state;
  private int curLine;
  /// <summary>
  /// Keyed by speaker name; a speaker without a loaded texture yields a null avatar through
  /// TryGetValue.
  /// </summary>
  private Dictionary<string,Texture> avatars = new Dictionary<string, Texture>();
  private string lastAvatar;
  private string[] lines;
  private bool isLeftAvatar = true;
  private enum CutsceneStateEnum {
    LOADING,
    FADING,
    PAUSING,
    SHOWING,
    TYPING,
    WAITING,
    HIDING,
    FADING_OUT
  }
  #endregion
  void Start () {
    state = CutsceneStateEnum.LOADING;
    timeElapsed = 0;

    // RemoveEmptyEntries drops blank lines. PAUSING reads lines[0], so the text needs at least one
    // non-empty line.
    lines = text.Split( "\n".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries );

    StartCoroutine( Load() );
  }
  void Update () {
    timeElapsed += Time.deltaTime;
    #region State Updates
    if (state == CutsceneStateEnum.FADING) {
      if (timeElapsed >= secondsToFade ) {
        state = CutsceneStateEnum.PAUSING;
        timeElapsed = 0;
      }
    } else if (state == CutsceneStateEnum.PAUSING) {
      if (timeElapsed >= secondsToPause ) {
        state = CutsceneStateEnum.SHOWING;
        timeElapsed = 0;
        dialogueText.text = string.Empty;
        Texture t = null;
        // Shows the avatar of the first line's speaker before the panel moves in.
        avatars.TryGetValue(lines[curLine].Split( new char[]{ ':' })[0], out t );
        avatarLeft.texture = t;
        GEAnimSystem.Instance.MoveIn( dialoguePanel.transform, true );
      }
    } else if (state == CutsceneStateEnum.SHOWING) {
      if (timeElapsed >= secondsToAnimate ) {
        state = CutsceneStateEnum.TYPING;
        timeElapsed = 0;
      }
    } else if (state == CutsceneStateEnum.TYPING) {
      // The count grows with the time spent typing; once it reaches the line length, the line is
      // complete and the state waits for a click.
      int numChars = (int)(CPM * timeElapsed / 60);
      if (numChars >= lines[curLine].Length) {
        numChars = lines[curLine].Length;
        state = CutsceneStateEnum.WAITING;
        timeElapsed = 0;
      }
      dialogueText.text = lines[curLine].Substring( 0, numChars );
    } else if (state == CutsceneStateEnum.HIDING) {
      if (timeElapsed >= secondsToAnimate ) {
        state = CutsceneStateEnum.FADING_OUT;
        timeElapsed = 0;
      }
    } else if (state == CutsceneStateEnum.FADING_OUT) {
      if (timeElapsed >= secondsToFade ) {
        SceneManager.LoadScene( "Campaign" );
      }
    }
    #endregion
  }
  void OnGUI() {
    #region Fading
    if (state == CutsceneStateEnum.FADING || state == CutsceneStateEnum.FADING_OUT) {
      // Lowering GUI.depth draws the overlay above other OnGUI output, and the saved value is
      // restored afterwards.
      int depth = GUI.depth; GUI.depth -= 10;
      // Fading in at one second gives Lerp(1, 0, 0.5) = 0.5 alpha; fading out reverses the
      // direction.
      float alpha = Mathf.Lerp( 1, 0, timeElapsed / secondsToFade );
      if (state == CutsceneStateEnum.FADING_OUT) {
        alpha = Mathf.Lerp( 0, 1, timeElapsed / secondsToFade );
      }
      GUI.color = new Color( 0, 0, 0, alpha );
      GUI.DrawTexture( new Rect(0,0,Screen.width,Screen.height), fadeTexture );
      GUI.depth = depth;
    }
    #endregion
  }
  IEnumerator Load () {
    // Delay
    yield return null;
    progressBar.transform.parent.gameObject.SetActive( true );
    // Parse all avatars
    List<string> loading = new List<string>();
    // Collects each distinct speaker so every avatar is downloaded only once.
    for (int i = 0; i < lines.Length; i++) {
      string name = lines[i].Split( new char[]{ ':' })[0];
      if (!loading.Contains( name )) {
        loading.Add( name );
      }
    }
    // Load avatars
    for (int i = 0; i < loading.Count; i++) {
      progressBar.fillAmount = 0;
      string url = BuildConfig.campaignsUrl + "avatars/"+loading[i].Replace( " ","" )+".png";
      NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
      CoroutineManager.Start( NetworkingManager.GetAsset( url, result ) );
      // Polls once per frame until the download finishes or reports an error.
      while (!result.isDone && string.IsNullOrEmpty( result.error ) ) {
        progressBar.fillAmount = (float) result.progress;
        yield return null;
      }
      progressBar.fillAmount = 100;
      if (string.IsNullOrEmpty( result.error )) {
        Debug.Log( "Finished loading "+url );
        avatars[loading[i]] = result.texture;
      } else {
        Debug.Log( "Error: "+result.error );
        // Restarts the whole Load as a new coroutine and ends this one, so every avatar is
        // downloaded again.
        StartCoroutine( Load() );
        yield break;
      }
    }
    // Load 3D asset
    progressBar.fillAmount = 100;
    // With the default data on Android, this builds campaignsUrl + "android/se201.unity3d".
    string assetURL = BuildConfig.campaignsUrl;
    if (Application.platform == RuntimePlatform.Android) {
      assetURL += "android/";
    } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
      assetURL += "ios/";
    } else if (Application.platform == RuntimePlatform.WindowsPlayer) {
      assetURL += "pc/";
    } else if (Application.platform == RuntimePlatform.OSXPlayer) {
      assetURL += "mac/";
    } else {
      assetURL += "web/";
    }
    assetURL += backgroundName+".unity3d";
    Debug.Log( "Loading "+assetURL );
    NetworkingManager.NetworkingResult result2 = new NetworkingManager.NetworkingResult();
    CoroutineManager.Start( NetworkingManager.GetAsset( assetURL, result2 ) );
    while (!result2.isDone && string.IsNullOrEmpty( result2.error ) ) {
      progressBar.fillAmount = (float) result2.progress;
      yield return null;
    }
    progressBar.fillAmount = 100;
    if (string.IsNullOrEmpty( result2.error )) {
      Debug.Log( "Finished loading "+assetURL );
      backgroundBundle = result2.bundle;
      // The bundle's assets are loaded before its scene is loaded by name.
      backgroundBundle.LoadAllAssets();
      progressBar.transform.parent.gameObject.SetActive( false );
      SceneManager.LoadScene( backgroundName, LoadSceneMode.Additive );
      state = CutsceneStateEnum.FADING;
    } else {
      Debug.Log( "Error: "+result2.error );
      StartCoroutine( Load() );
    }
  }
  public void OnClick () {
    if (state == CutsceneStateEnum.TYPING) {
      // A large elapsed time makes the next TYPING update reveal the whole line, since 1300 * 999
      // / 60 exceeds any line here.
      timeElapsed = 999;
    } else if (state == CutsceneStateEnum.WAITING) {
      // The next line goes straight to TYPING, and the panel stays on screen.
      curLine++;
      if (curLine < lines.Length) {
        state = CutsceneStateEnum.TYPING;
        timeElapsed = 0;
        Texture t = null;
        avatars.TryGetValue(lines[curLine].Split( new char[]{ ':' })[0], out t );
        avatarLeft.texture = t;
        return;
      }
      // After the last line, the panel moves out and the screen fades before the scene change.
      state = CutsceneStateEnum.HIDING;
      timeElapsed = 0;
      GEAnimSystem.Instance.MoveOut( dialoguePanel.transform, true );
    }
  }
  void OnDestroy () {
    if (backgroundBundle != null) {
      // Passing false frees the bundle but keeps objects already loaded from it.
      backgroundBundle.Unload( false );
      backgroundBundle = null;
    }
  }
}
