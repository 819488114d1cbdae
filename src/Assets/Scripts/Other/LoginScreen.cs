/*
 * Runs the login scene. On start it restores saved credentials, sets the frame rate and background
 * running, starts card-data caching and the theme music, and may jump straight to the Loading
 * scene. The button handlers read the email and password, show the server-wait overlay and pass
 * them to a GameManager login or account-creation call together with this game object. OnLogin
 * takes the server's result string, and a result of "OK" sets done. Update then either raises the
 * outdated-client dialog or hides the login panels and loads the next scene. OnGUI draws the
 * logged-out and new-version dialogs until a scene switch begins.
 */
using I2.Loc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using BestHTTP;
using BestHTTP.Caching;

public class LoginScreen : MonoBehaviour
{
	/// <summary>
	/// Credentials for the next login, filled from GamePrefs, from SetLoginDetails or from the
	/// input fields, depending on which path runs.
	/// </summary>
	private string email = string.Empty;
	private string password = string.Empty;
	public string hash;

	private string message = "Please log in or create a new account";
	/// <summary>
	/// Set by a successful OnLogin or by "Not Now", and read by Update; switchingScene stops a
	/// second scene load and hides every OnGUI dialog.
	/// </summary>
	private bool done;
	private bool switchingScene;

	private bool showNewVersion;
	private bool showKickedOut;

	/// <summary>
	/// Seconds during which Update returns early; "Not Now" sets it to 0.5, which delays the scene
	/// switch by half a second.
	/// </summary>
	private float loadCountdown;

	public void Awake()
	{
		Debug.Log("LoginScreen Awake");
	}

	public void Start()
	{
		HeaderMenu.Instance.loginScreen = this;
		CoroutineManager.Start(_Start());
	}

	private IEnumerator _Start()
	{
		Debug.Log("LoginScreen Start");

		email = GamePrefs.GetString("email");
		password = GamePrefs.GetString("password");

		yield return null;
		yield return null;

		if (Application.isWebPlayer)
		{
			// Asks the host page for login details; SetLoginDetails parses the reply.
			Application.ExternalCall("GetLoginDetails", string.Empty);
		}

		// Sets the framerate based on platform
		Application.targetFrameRate = 30;
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer)
		{
			Application.targetFrameRate = 60;
		}

		Application.runInBackground = true;

		// Falls back to "Contacting server..." when no status text was saved.
		GameManager.statusText = GamePrefs.GetString("statusText", "Contacting server...");

		Debug.Log("Screen: " + Screen.width + " x " + Screen.height);
		Debug.Log("GUI Scale: " + GameManager.GetGUIScale());

		CoroutineManager.Start(QuasaRelCard.CacheUsableByData());

		if (Application.isWebPlayer)
		{
			Security.PrefetchSocketPolicy(BuildConfig.jasmineServer, BuildConfig.jasminePort, 500);
		}

		yield return 0.5f;
		yield return null;

		AudioManager am = AudioManager.Instance;
		am.Play("MainTheme2");

		// The flag is cleared so the jump happens once; switchingScene is set first so Update and
		// OnGUI stop acting on this scene.
		if (GameManager.forceUpdate)
		{
			GameManager.forceUpdate = false;
			switchingScene = true;
			SceneManager.LoadScene("Loading");
		}
	}

	private void FaceBookInitialized()
	{
		Debug.Log("Facebook initialized");
	}

	private void Update()
	{
		// On Android, Home or Escape quits at once and the return skips the rest of this frame's
		// work.
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape))
			{
				Application.Quit();
				return;
			}
		}

		if (loadCountdown > 0)
		{
			loadCountdown -= Time.deltaTime;
			return;
		}

		if (done && !switchingScene)
		{
			// Double.Parse throws FormatException on non-numeric version text. Example: version
			// "1.2" and latest "1.3" give 1.2 < 1.3, so the dialog is shown.
			double ver = Double.Parse(BuildConfig.version);
			double latestVer = Double.Parse(BuildConfig.latestVersion);
			// Web player builds never show the new-version dialog.
			if (!Application.isWebPlayer && (ver < latestVer))
			{
				showNewVersion = true;
			}
			else
			{
				switchingScene = true;
				HeaderMenu.Instance.loginLoginPanel.SetActive(false);
				HeaderMenu.Instance.loginCreatePanel.SetActive(false);

				// A player with an empty library goes to Choose through GameManager.LoadScene; any
				// other player goes straight to Loading.
				if (GameManager.GetPlayerLibrary().Count == 0)
				{
					message = "OK. Loading...";
					GameManager.LoadScene("Choose");
				}
				else
				{
					SceneManager.LoadScene("Loading");
				}
			}
		}

		// The flag is consumed here and turned into the logged-out dialog; this check runs every
		// frame that is not counting down.
		if (GameManager.wasKickedOut)
		{
			GameManager.wasKickedOut = false;
			message = "You have been logged out.";
			showKickedOut = true;
		}
	}

	private void OnGUI()
	{
		if (switchingScene)
		{
			return;
		}

		// Dialog sizes scale by s. Example: s = 2 on a 1920-wide screen gives an 800×800 area at x
		// = (1920 - 800) / 2 = 560.
		int s = GameManager.GetGUIScale();
		GUISkin skin = GameManager.GetNewGUISkin();

		Rect r = new Rect();
		r.x = 0.0f;
		r.y = Screen.height - (32 * s);
		r.height = (32 * s);
		r.width = (32 * s);

		if (showKickedOut)
		{
			r.x = (Screen.width - (400 * s)) / 2;
			r.y = (Screen.height - (400 * s)) / 2;
			r.width = (400 * s);
			r.height = (400 * s);

			GUILayout.BeginArea(r);
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();

			// The shared GUI.skin alignment is saved and restored around each change, so other GUI
			// drawing keeps its own alignment.
			TextAnchor anchor = GUI.skin.box.alignment;
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			GUILayout.Box("\n\nYou have been logged out from the server.", "window", GUILayout.MinHeight(168*s));
			GUI.skin.box.alignment = anchor;

			// The negative space pulls the button row 25 pixels up into the bottom of the box.
			GUILayout.Space(-25.0f);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();

			anchor = GUI.skin.button.alignment;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;

			if (GUILayout.Button("OK", GUILayout.MinWidth(128 * s)))
			{
				showKickedOut = false;
			}

			// A full-screen rectangle is added to GameManager.buttons on every frame the dialog is
			// drawn.
			Rect a = new Rect(0, 0, Screen.width, Screen.height);
			GameManager.buttons.Add(a);

			GUI.skin.button.alignment = anchor;

			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}

		if (showNewVersion)
		{
			r.x = (Screen.width - (400 * s)) / 2;
			r.y = (Screen.height - (400 * s)) / 2;
			r.width = (400 * s);
			r.height = (400 * s);

			GUILayout.BeginArea(r);
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();

			TextAnchor anchor = GUI.skin.box.alignment;
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			GUILayout.Box("Outdated Game Client\n\n" + "Your Version: " + BuildConfig.version + "\nLatest Version: " + BuildConfig.latestVersion + "\n\n" + "You seem to be using an older version of QuasaRel. We strongly recommend that you update to the latest version for bugfixes, new features and more.", "window");
			GUI.skin.box.alignment = anchor;

			GUILayout.Space(-25.0f);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();

			anchor = GUI.skin.button.alignment;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;

			// Setting latestVersion equal to version makes the next comparison in Update pass, so
			// with done set the scene switch goes ahead after the 0.5 s countdown.
			if (GUILayout.Button("Not Now"))
			{
				showNewVersion = false;
				done = true;
				BuildConfig.latestVersion = BuildConfig.version;
				loadCountdown = 0.5f;
			}

			GUILayout.FlexibleSpace();

			// Clearing done keeps Update from switching scenes, and the prompt text is reset
			// before the download page opens.
			if (GUILayout.Button("Update"))
			{
				showNewVersion = false;
				done = false;
				message = "Please log in or create a new account";
				Application.OpenURL("http://www.cardgame.example/download.php");
			}

			GUI.skin.button.alignment = anchor;

			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
	}

	/// <summary>
	/// Success means the exact string "OK". With "Remember me" on, it saves the local email and
	/// GameManager.Instance.password, otherwise it clears both saved values. A failure message
	/// containing "password" with a non-empty email offers a password reset, and any other result
	/// is only displayed.
	/// </summary>
	public void OnLogin(string result)
	{
		HeaderMenu.DisplayServerMessage(false);

		Debug.Log("LoginScreen OnLogin");

		message = result;
		HeaderMenu.Instance.loginLoginMessage.text = message;
		HeaderMenu.Instance.loginCreateMessage.text = message;

		if (message == "OK")
		{
			if (HeaderMenu.Instance.loginLoginRememberMe.isOn)
			{
				GamePrefs.SetString("email", email);
				GamePrefs.SetString("password", GameManager.Instance.password);
			}
			else
			{
				GamePrefs.SetString("email", string.Empty);
				GamePrefs.SetString("password", string.Empty);
			}

			message = "OK. Loading...";
			HeaderMenu.Instance.loginLoginMessage.text = message;
			HeaderMenu.Instance.loginCreateMessage.text = message;
			done = true;
		}
		else if (message.Contains("password") && email != string.Empty)
		{
			HeaderMenu.ShowMessageOKCancel(ScriptLocalization.PASSWORD_RESET, OnPasswordReset, null);
		}
	}

	public void OnPasswordReset()
	{
		CoroutineManager.Start(_ResetPassword());
	}

	/// <summary>
	/// Posts the URL-escaped email to the support endpoint and shows the server's response text in
	/// an OK box.
	/// </summary>
	public IEnumerator _ResetPassword()
	{
		HeaderMenu.DisplayServerMessage(true);

		NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
		string url = BuildConfig.url + "/customersupport.php?a=pw&login=" + WWW.EscapeURL(email);

		Debug.Log("Reset Password: " + url);
		yield return NetworkingManager.Post(url, result);

		HeaderMenu.DisplayServerMessage(false);
		HeaderMenu.ShowMessageOK(result.response, null);
	}

	/// <summary>
	/// Expects "email,password". Text with no comma throws IndexOutOfRangeException, and anything
	/// after a second comma is dropped.
	/// </summary>
	public void SetLoginDetails(string details)
	{
		string[] a = details.Split(new char[] { ',' });
		email = a[0];
		password = a[1];
	}

	/// <summary>
	/// Uses only the saved prefs and overwrites any details set earlier. If either saved value is
	/// empty, it opens the login menu instead of calling the server.
	/// </summary>
	public void OnButtonPlay()
	{
		email = GamePrefs.GetString("email");
		password = GamePrefs.GetString("password");
		if (email != string.Empty && password != string.Empty)
		{
			HeaderMenu.DisplayServerMessage(true);
			GameManager.isOffline = false;

			if (BuildConfig.enableKongregate && Application.isWebPlayer)
			{
				// An empty or "Guest" username opens the registration box and makes no login call.
				if (KongregateAPI.username == string.Empty || KongregateAPI.username == "Guest")
				{
					Application.ExternalCall("kongregate.services.showRegistrationBox");
				}
				else
				{
					email = KongregateAPI.username;
					password = KongregateAPI.gameAuthToken;
					GameManager.LoginKongregate(KongregateAPI.userId, KongregateAPI.gameAuthToken, this.gameObject);
				}
			}
			else
			{
				GameManager.LoginWithDigest(email, password, this.gameObject);
			}
		}
		else
		{
			HeaderMenu.Instance.OnButtonLoginMenu();
		}
	}

	public void OnButtonLogin()
	{
		email = HeaderMenu.Instance.loginLoginEmail.text.Trim().ToLower();
		password = HeaderMenu.Instance.loginLoginPassword.text.Trim().ToLower();
		if (email != string.Empty && password != string.Empty)
		{
			HeaderMenu.DisplayServerMessage(true);
			GameManager.isOffline = false;

			if (BuildConfig.enableKongregate && Application.isWebPlayer)
			{
				if (KongregateAPI.username == string.Empty || KongregateAPI.username == "Guest")
				{
					Application.ExternalCall("kongregate.services.showRegistrationBox");
				}
				else
				{
					email = KongregateAPI.username;
					password = KongregateAPI.gameAuthToken;
					GameManager.LoginKongregate(KongregateAPI.userId, KongregateAPI.gameAuthToken, this.gameObject);
				}
			}
			else
			{
				GameManager.Login(email, password, this.gameObject);
			}
		}
	}

	public void OnButtonCreate()
	{
		email = HeaderMenu.Instance.loginCreateEmail.text.Trim().ToLower();
		password = HeaderMenu.Instance.loginCreatePassword.text.Trim().ToLower();
		if (email != string.Empty && password != string.Empty)
		{
			HeaderMenu.DisplayServerMessage(true);
			GameManager.isOffline = false;

			GameManager.CreateAccount(email, password, this.gameObject);
		}
	}

	/// <summary>
	/// Clears Unity's asset cache and the BestHTTP cache; the web player outside the editor also
	/// opens the player setup page.
	/// </summary>
	public void OnButtonClearCache()
	{
		Caching.CleanCache();
		HTTPCacheService.BeginClear();

		if (Application.isWebPlayer && !Application.isEditor)
		{
			Application.OpenURL("http://unity3d.com/webplayer_setup/setup-3x");
		}
	}
}
