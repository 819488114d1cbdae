/*
 * Drives the loading screen, which runs as a fixed sequence of stages: initializing, music,
 * preloading, then completed, or failed. Start launches two independent coroutines. doUpdate
 * advances loadingStage and fills uniqueAssets and maxPreload. GetNews fills news and msgNews from
 * the server. Update reads that shared state each frame to compute percent and msgUpdate, and
 * OnGUI draws the news list, the status line, the progress bar and a Cancel/Skip/Play button that
 * leaves for another scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using PigeonCoopToolkit.Effects.Trails;
using I2.Loc;

public class UpdateGame : MonoBehaviour 
{
    public Texture2D logo;
	public Texture2D bg;
	/// <summary>
	/// Cached by the Instance getter, which looks it up by object name instead of assigning it in
	/// Start.
	/// </summary>
	private static UpdateGame _instance;

	public Texture2D black;
	public Texture2D latestNews;
	public Texture prg_background;
	public Texture prg_foreground;

	GUIProgressBar progressBar;
	float percent = 0;
	
	/// <summary>
	/// Names of the bundles or textures still being loaded in the current stage. Update removes
	/// entries as they leave the preload queue, so its count drops toward zero.
	/// </summary>
	public List<string> uniqueAssets = new List<string>();
	/// <summary>
	/// Denominator for the progress percentage: 1000 at first, then the number of music bundles,
	/// then the number of queued textures.
	/// </summary>
	int maxPreload = 0;
	/// <summary>
	/// Caps how many entries the library pass may add. It does not limit the deck pass.
	/// </summary>
	int PRELOAD_LIMIT = 500;
	
	/// <summary>
	/// Stays null until GetNews succeeds. OnGUI uses null to draw placeholder rows.
	/// </summary>
	string[] news = null;
	
	bool done = false;
	bool pirated = false;
	/// <summary>
	/// Once set, Update stops its work and OnGUI hides the button, so a scene load cannot be
	/// requested twice.
	/// </summary>
	bool switchingScene = false;

	string msgUpdate = ScriptLocalization.LOADING_LOADING;
	string msgNews = string.Empty;

	Rect blackRect = new Rect();
	Rect playButtonRect = new Rect();
	Rect progressLabelRect = new Rect();

	enum LoadingStageEnum
	{
		initializing,
		music,
		preloading,
		completed,
		failed
	};
	
	LoadingStageEnum loadingStage = LoadingStageEnum.initializing;
	
	public static UpdateGame Instance 
	{
		get 
		{
			// The lookup runs only while nothing is cached. It returns null when no object named
			// "UpdateGame" exists.
			if(_instance == null) 
			{
				GameObject loadingScreenObj = GameObject.Find("UpdateGame");
				if (loadingScreenObj == null)
					return null;

				_instance = (UpdateGame) loadingScreenObj.GetComponent(typeof (UpdateGame));
			}
			
			return _instance;
		}
	}
	
	public Texture2D header;
	public Texture2D footer;
	public Vector2 scrollPosition;
	public Vector2 scrollPositionContent;

	float loadCountdown = 0f;


	/// <summary>
	/// Maps a raw date string to its formatted output, so DateTime.Parse is not repeated on every
	/// OnGUI call.
	/// </summary>
	System.Collections.Hashtable cachedDateStr = new System.Collections.Hashtable();

	public void Start()
	{
		Debug.Log("UpdateGame Start");

		AudioManager audioManager = AudioManager.Instance;
		audioManager.ClearPlayList();
		audioManager.AddSongToPlayList("Menu2");
		audioManager.AddSongToPlayList("MenuTheme");
		audioManager.Play();

		progressBar = GameObject.FindObjectOfType<GUIProgressBar>();
		progressBar.percent = 0f;

		bg = (Texture2D)Resources.Load("GUI/UpdateGame_SF");

		// Both coroutines run at the same time, so the news can arrive before, during or after
		// asset loading.
		CoroutineManager.Start(doUpdate());
		CoroutineManager.Start(GetNews());
	}

	private IEnumerator GetNews()
	{
		// The random query value makes each request URL different.
		string url = BuildConfig.url + "/news.php?rand=" + UnityEngine.Random.Range(0, 99999);
		
		NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
		yield return NetworkingManager.Post(url, result);
		
		// A response that begins with "Updated" or "Error" is kept in msgNews but not split into
		// rows. An "Updated" value also hides the button in OnGUI.
		if(result.error == string.Empty)
		{
			msgNews = result.response;
			
			if (!msgNews.StartsWith("Updated") && !msgNews.StartsWith("Error"))
			{
				// Each line is one news item. Its fields are separated by '#' and read in OnGUI.
				news = msgNews.Split('\n');
				Debug.Log("News.length:" + news.Length);
			}
			else if (msgNews.StartsWith("Updated"))
			{

			}
		}
		else
		{
			Debug.Log("Unable to download " + url + ": " + result.error);
		}
		
		yield break;
	}

	private IEnumerator doUpdate()
	{
		maxPreload = 1000;

		msgUpdate = ScriptLocalization.LOADING_INITIALIZING;
		loadingStage = LoadingStageEnum.initializing;
		
		// Initialize the AssetBundleManager
		yield return AssetBundleManager.Load("back000");

		// If the first bundle is not cached after loading, the stage becomes failed and the
		// coroutine stops. Update then stops changing percent, and the button stays Cancel.
		if (!AssetBundleManager.AssetWasCached("back000"))
		{
			loadingStage = LoadingStageEnum.failed;
			Debug.Log("maxPreload " + maxPreload);
			yield break;
		}

		uniqueAssets.Clear();
		TexturePreloader.SetLoadingDelay(0);

		loadingStage = LoadingStageEnum.music; //--> load musics

		uniqueAssets.Add("Victory");
		uniqueAssets.Add("Failure");

		uniqueAssets.Add("Battle1");
		uniqueAssets.Add("MenuTheme");

		for (int i = 0; i < uniqueAssets.Count; ++i)
		{
			// All four music bundles are started at once. The loop below waits until
			// AssetBundleManager reports no bundle still loading.
			CoroutineManager.Start(AssetBundleManager.Load(uniqueAssets[i]));
		}
		
		maxPreload = uniqueAssets.Count;

		while(AssetBundleManager._instance.loadingAssets.Count > 0)
		{
			yield return 0.5f;
		}
		
		//preload
		loadingStage = LoadingStageEnum.preloading;

		uniqueAssets.Clear();

		List<int> cards1 = GameManager.GetPlayerDeck();

		for (int i = 0; i < cards1.Count; ++i)
		{
			string filename = QuasaRelCard.GetTextureFilename(cards1[i]);

			// A texture is queued only once, only if the bundle manager expects it to exist, and
			// only if it is not cached already.
			if (!uniqueAssets.Contains(filename) && 
				AssetBundleManager.AssetShouldExist(filename) &&
			    !AssetBundleManager.AssetWasCached(filename))
			{
				TexturePreloader.PreloadTexture(filename);
				uniqueAssets.Add(filename);

				// A filename ending in "f" also queues a second texture with "m" appended, for
				// example "c12f" adds "c12fm".
				if (filename.EndsWith("f"))
				{
					filename += "m";

					TexturePreloader.PreloadTexture(filename);
					uniqueAssets.Add(filename);
				}
			}
		}

        if (!Application.isWebPlayer)
        {
            List<int> cards2 = GameManager.GetPlayerLibrary();
            for (int i = 0; i < cards2.Count; ++i)
            {
                string filename = QuasaRelCard.GetTextureFilename(cards2[i]);

                // The library pass adds entries only while uniqueAssets holds fewer than
                // PRELOAD_LIMIT. The "m" variant is checked against the limit again, so the pass
                // stops adding at 500.
                if (uniqueAssets.Count < PRELOAD_LIMIT &&
                    !uniqueAssets.Contains(filename) &&
                    AssetBundleManager.AssetShouldExist(filename) &&
                        !AssetBundleManager.AssetWasCached(filename))
                {
                    TexturePreloader.PreloadTexture(filename);
                    uniqueAssets.Add(filename);

                    if (uniqueAssets.Count < PRELOAD_LIMIT &&
                        filename.EndsWith("f"))
                    {
                        filename += "m";

                        TexturePreloader.PreloadTexture(filename);
                        uniqueAssets.Add(filename);
                    }
                }
            }
        }

		// The denominator is fixed after queuing. From here, progress comes only from entries that
		// Update removes.
		maxPreload = uniqueAssets.Count;
		
		Debug.Log("maxPreload " + maxPreload);
		
		yield break;
	}
	
	private string FormatStrToDateCached(string dateStr)
	{
		// Results are cached whether or not formatting succeeded, so a bad date keeps showing the
		// same error text.
		if (cachedDateStr.ContainsKey(dateStr))
			return (string)cachedDateStr[dateStr];
		
		string retStr = FormatStrToDate(dateStr);
		cachedDateStr.Add(dateStr, retStr);
		
		return retStr;
	}

	public void OnGUI()
	{
		int GUIScale = GameManager.GetGUIScale();

		GameManager.GetNewGUISkin();

		GUIStyle style = new GUIStyle();
		style.stretchWidth = true;
		style.stretchHeight = true;
		style.alignment = TextAnchor.MiddleCenter;
		
		// This changes the skin's shared "blank" style in place, so other users of that style see
		// the new alignment and wrapping.
		GUIStyle styleNews = GUI.skin.FindStyle("blank");
		styleNews.alignment = TextAnchor.UpperLeft;
		styleNews.wordWrap = true;


		GUILayout.BeginVertical();

		GUILayout.Label(latestNews, style, GUILayout.Width((int)(latestNews.width * GUIScale / 2)), GUILayout.Height((int)(latestNews.height * GUIScale / 2)));

		// A full-screen-width empty row keeps the layout as wide as the screen while no news has
		// arrived.
		if (news == null)
		{
			GUILayout.BeginHorizontal();
			GUILayout.Space(Screen.width);
			GUILayout.EndHorizontal();
		}

		scrollPosition = GUILayout.BeginScrollView(scrollPosition);

		if (news == null)
		{
			GUILayout.BeginHorizontal();

			GUILayout.BeginVertical();

			// Twenty pairs of empty labels stand in for the list, so its height stays steady until
			// the real rows replace them.
			for (int i = 0; i < 20; i ++)
			{
				GUI.color = HeaderMenu.yellowColor;
				GUILayout.Label(string.Empty, styleNews);

				GUI.color = Color.white;
				GUILayout.Label(string.Empty, styleNews);

				GUILayout.Space(15 * GUIScale);
			}

			GUILayout.FlexibleSpace();

			GUILayout.EndVertical();

			GUILayout.EndHorizontal();
		}
		else
		{		
			GUILayout.BeginHorizontal();

			GUILayout.BeginVertical();

			for (int i = 0; i < news.Length; i ++)
			{
				GUI.color = HeaderMenu.yellowColor;
				// Field 0 is shown in yellow with field 3, formatted as a date, in parentheses.
				// Field 1 follows in white. A missing field shows as empty.
				GUILayout.Label(GetSplitOfString(news[i], 0, '#') + " (" + FormatStrToDateCached(GetSplitOfString(news[i], 3, '#')) + ")", styleNews);

				GUI.color =Color.white;
				GUILayout.Label(GetSplitOfString(news[i], 1, '#'), styleNews);

				if (i < news.Length - 1)
					GUILayout.Space(15 * GUIScale);
			}

			GUILayout.FlexibleSpace();

			GUILayout.EndVertical();

			GUILayout.EndHorizontal();
		}

		GUILayout.EndScrollView();

		GUILayout.BeginHorizontal();

		GUILayout.BeginVertical();
        GUILayout.Space(4 * GUIScale);

		GUILayout.BeginHorizontal();

		GUILayout.Label(msgUpdate, styleNews);
		
		// GUILayoutUtility.GetLastRect only reports the real layout position during the Repaint
		// event, so rects are captured only then.
		if (Event.current.type == EventType.Repaint)
			progressLabelRect = GUILayoutUtility.GetLastRect();

		GUILayout.FlexibleSpace();

		GUILayout.EndHorizontal();

		GUILayout.Label(string.Empty, styleNews);

		GUILayout.EndVertical();

		if (Event.current.type == EventType.Repaint)
		{
			blackRect.x = 0;
			blackRect.y = progressLabelRect.y - 4 * GUIScale;
			blackRect.width = Screen.width;
			blackRect.height = Screen.height - blackRect.y;
		}

		string btnText = ScriptLocalization.Cancel;
		string btnStyle = "button_red";

		// Cancel in red by default. It becomes Skip while textures preload, and Play once the
		// stage is completed.
		if(loadingStage == LoadingStageEnum.preloading)
		{
			btnText = ScriptLocalization.SKIP;
			btnStyle = "button";
		}
		else if(loadingStage == LoadingStageEnum.completed)
		{
			btnText = ScriptLocalization.PLAY;
			btnStyle = "button";
		}
		
		if (switchingScene == false && msgNews.StartsWith("Updated") == false)
		{
			if(GUILayout.Button(btnText, btnStyle, GUILayout.Width(150 * GUIScale)))
			{
				// start the game
				if(btnText == ScriptLocalization.PLAY || btnText == ScriptLocalization.SKIP)
				{
					// The preloader's normal delay is restored and its queue cleared before the
					// scene change, so leftover loading does not continue at the zero delay set in
					// doUpdate.
					TexturePreloader.SetLoadingDelay(TexturePreloader.DEFAULT_LOAD_DELAY);      
					TexturePreloader.ClearQueue();
					
					switchingScene = true;
					GC.Collect();
					
					if (BuildConfig.enableCampaigns)
					{
						GameManager.LoadScene("Campaign");
					}
					else
					{
						GameManager.LoadScene("WorldMap");
					}
				}
				else
				{
					TexturePreloader.ClearQueue();
					
					switchingScene = true;
					GC.Collect();
					
					GameManager.LoadScene("Login");
				}
			}
			
			if (Event.current.type == EventType.Repaint)
				playButtonRect = GUILayoutUtility.GetLastRect();
		}

		GUILayout.EndHorizontal();

        GUILayout.Space(8 * GUIScale);

		GUILayout.EndVertical();

		Rect progressRect = new Rect();
		progressRect.x = 0;
		progressRect.y = progressLabelRect.yMax;
		// The bar fills from the left edge up to 5 scaled pixels before the button, and from the
		// status label down to the bottom of the screen.
		progressRect.width = playButtonRect.x - 5 * GUIScale;
		progressRect.height = Screen.height - progressRect.y;
		
		progressBar.SetBarSize(progressRect);
		// percent is kept on a 0–100 scale, while the bar expects a value from 0 to 1.
		progressBar.percent = percent / 100f;
		progressBar.DrawBar();
	}

	private string FormatStrToDate(string stringDate)
	{
		try
		{
			// The parse uses the current culture's rules, and a failure returns the message text
			// instead of throwing.
			DateTime timestamp = DateTime.Parse(stringDate);
			return timestamp.ToString("yyyy-MM-dd");
		}
		catch (Exception ex)
		{
			return "error: " + ex.Message;
		}
	}
	
	private string GetSplitOfString(string str, int index, char splitChar)
	{
		try
		{
			// An empty input returns empty before splitting. An index past the last field also
			// returns empty, for example index 3 of "a#b" gives "".
			if (str == string.Empty)
				return string.Empty;
			
			string[] template = str.Split(splitChar);
			
			if (index < template.Length)
				return template[index];
			
			return string.Empty;
		}
		catch (Exception ex)
		{
			Debug.LogError(ex.Message);
			return string.Empty;
		}
	}
	
	bool ClickButton(string text, Rect rectBase, TextAnchor anchor, string style)
	{
		GameManager.GetNewGUISkin();
		
		// The label alignment and the skin are both changed for this one button, then put back so
		// later GUI code is not affected.
		TextAnchor ta = GUI.skin.label.alignment;
		
		GUI.skin.label.alignment = anchor;
		GUILayout.BeginArea(rectBase);
			GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				bool retVal = GUILayout.Button(text, style, GUILayout.Width(rectBase.width), GUILayout.Height(rectBase.height));
				GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
		GUILayout.EndArea();
		GUI.skin.label.alignment = ta;
		
		GameManager.GetGUISkin();
		
		return retVal;
	}

	public void Update()
	{
		if (switchingScene == true)
			return;
		
		if (loadingStage == LoadingStageEnum.initializing)
		{
			// This stage shows the bundle manager's own initialisation percentage.
			percent = AssetBundleManager.initializedPercent;
			msgUpdate = ScriptLocalization.LOADING_INITIALIZING + " " + percent + "%";
		}
		else if (loadingStage == LoadingStageEnum.music)
		{
			int processCount = 0;
			for (int i = 0; i < NetworkingManager.Instance.progresses.Count; i++)
			{
				//progress: 0 -> 100
				processCount += NetworkingManager.Instance.progresses[i];
			}
			
			{
				// Bundles no longer listed in progresses count as 100 each. For example,
				// maxPreload 4 with progresses [50, 30] gives 80 + 200 = 280, and 280*100/400 =
				// 70%.
				processCount += 100 * (maxPreload - NetworkingManager.Instance.progresses.Count);
				
				percent = (int)((processCount * 100L) / ((maxPreload) * 100));
				msgUpdate = ScriptLocalization.LOADING_LOADING + " " + percent + "%";
			}
		}
		else if (loadingStage == LoadingStageEnum.preloading)
		{
			{
				// An entry that has left the preload queue counts as loaded. The index is stepped
				// back so the element that shifted into slot i is checked as well.
				for (int i = 0; i < uniqueAssets.Count; ++i)
				{
					if (!TexturePreloader.IsInQueue(uniqueAssets[i]))
					{
						uniqueAssets.RemoveAt(i);
						
						i --;
					}
				}
				
				if (maxPreload == 0)
				{
					percent = 100;
				}
				else
				{
					// For example, maxPreload 10 with 3 entries still queued gives (10-3)*100/10 =
					// 70% and the text "7/10". The long cast keeps the multiplication from
					// overflowing.
					percent = (int)(((long)(maxPreload - uniqueAssets.Count) * 100) / (long)maxPreload);
				}

                if (percent < 0)
                    percent = 0;

                if (percent > 100)
                    percent = 100;

				msgUpdate = ScriptLocalization.LOADING_PRELOADING + " " + (maxPreload - uniqueAssets.Count) + "/" + maxPreload;

				// Reaching 100% is the only step from preloading to completed, which turns the
				// button into Play.
				if (percent == 100)
                {
                    loadingStage = LoadingStageEnum.completed;
                    msgUpdate = ScriptLocalization.LOADING_COMPLETE;
                }
			}
		}

		scrollPosition = GameManager.DragScrollView(scrollPosition);
	}
}
