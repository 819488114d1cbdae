/*
 * Plays background music through a singleton that is created on first use, survives scene loads
 * and runs a small state machine each frame. Callers only edit the playlist or set the wanted
 * state through Play, Stop and SetSound. Update compares the current state with the wanted one and
 * moves through stopped, loading, playing and fadingOut. A random playlist entry is looked up
 * first in the clip array of a scene object named "Music", then through the asset bundle loader.
 * When a track ends the state returns to stopped, so while playing is still wanted the next frame
 * picks another random entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class AudioManager : MonoBehaviour
{
	public const  float fadeTime = 1.0f;	
	private static AudioManager _instance = null;
	
	AudioSource source = null;
	
	public enum PlayState
	{
		stopped,
		loading,
		playing,
		fadingOut,
	}
	
	public List<string> playList = new List<string> ();
	public PlayState curState = PlayState.stopped;
	public PlayState wantedState = PlayState.stopped;
	public float stateTime = 0;
	public string playing = "";
	
	bool isEnabled = true;
	
	/// <summary>
	/// The first access builds the object with a non-looping 2D AudioSource. Init then reads the
	/// music preference, which calls back into Instance, but _instance is already set by then, so
	/// no second object is made.
	/// </summary>
	public static AudioManager Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject ob = new GameObject("AudioManager");	
				_instance = ob.AddComponent<AudioManager>();
				_instance.source = ob.AddComponent<AudioSource>();
				
				AudioSource src = _instance.source;
				src.loop = false;
				src.volume = 1.0f;
				src.spatialBlend = 0f;
				src.playOnAwake = false;

				_instance.Init();
			}
			return _instance;
		}
	}
	
	public void OnApplicationQuit()
	{
		_instance = null;
	}
	
	void Init()
	{
		DontDestroyOnLoad( gameObject );
		curState = PlayState.loading;
		
		SetSound(GamePrefs.GetInt("music", 1) == 1);
	}
	
	public void AddSongToPlayList(string url)
	{
		playList.Add(url);
	}
	
	public void ClearPlayList()
	{
		playList.Clear();	
	}
	
	public void Play()
	{
		wantedState = PlayState.playing;
	}

	public void Stop()
	{
		gameObject.transform.parent = null;

		wantedState = PlayState.stopped;
		// Only a playing track is faded out over fadeTime. A fade already running is left alone,
		// and any other state stops the source at once.
		if (curState == PlayState.playing)
		{
			curState = PlayState.fadingOut;
			stateTime = 0;
			sTween.audioTo(gameObject, fadeTime, 0, 0, null);
		}
		else if (curState != PlayState.fadingOut)
		{
			source.Stop();
			curState = PlayState.stopped;
			playing = "";
		}
			
	}
	
	// dirty methods to convert from old AudioManager implementation
	public void Play(string url)
	{
		// The playlist is replaced by this one entry. A playing track still fades out first, and
		// after that the stopped branch can only pick index 0.
		Stop();
		playList.Clear();
		playList.Add(url);
		Play ();
	}
	
	/// <summary>
	/// Counts the seconds the source has been silent while the state is playing.
	/// </summary>
	float stopDelay = 0;
	
	public void Update()
	{
		Update(Time.deltaTime);
	}
	
	public void Update(float deltaTime)
	{
		stateTime += deltaTime;
		
		if (curState == PlayState.stopped)
		{
			// check if we want to  play
			if (wantedState == PlayState.playing)
			{
				if (playList.Count > 0 && isEnabled)
				{
					// Int bounds exclude the maximum, so 3 entries give an index of 0, 1 or 2.
					int index = UnityEngine.Random.Range(0, playList.Count);
					
					// Get music from local bundle
					GameObject musicObject = GameObject.Find("Music");
					if(musicObject != null) 
					{
						Music bundle = musicObject.GetComponent<Music>();					
						if(bundle != null) 
						{  
							for(int i = 0; i < bundle.music.Length; i++) 
							{
								if(bundle.music[i].name == playList[index])
								{
									// When the listener is muted the clip is not started, but the
									// state still becomes playing. After 2 s of silence it drops
									// back to stopped and a new pick is made.
									if(AudioListener.volume > 0)
									{
										source.clip = bundle.music[i];
										source.volume = 1.0f;
										source.Play();
									}
									
									curState = PlayState.playing;
									stateTime = 0;
									return;
								} 
							}
						}
					}
					// get music from remote asset bundle
					if(AudioListener.volume > 0)
					{
						// An uncached bundle only starts its load and the state stays stopped, so
						// later frames make a new random pick and check again.
						if(!AssetBundleManager.AssetWasCached(playList[index]))
						{
							Debug.Log("AudioManager: Asset " + playList[index] + " wasn't loaded yet...");
							CoroutineManager.Start(AssetBundleManager.Load(playList[index]));
							curState = PlayState.stopped;
						}
						else
						{
							Debug.Log("AudioManager: LoadAudioAsync " + playList[index]);
							curState = PlayState.loading;
							AssetBundleManager.LoadAudioAsync(source, playList[index]);
						}
					}
					else
					{
						curState = PlayState.playing;  // fast forward in case the volume is changed at a later time
					}
					
					stateTime = 0;
					playing = playList[index];
				}
			}
		}
		else if (curState == PlayState.loading)
		{
			// Waits until the loader has given the source a fully loaded clip. After 30 s without
			// one, the state returns to stopped.
			if (!source.isPlaying && source.clip != null && source.clip.loadState == AudioDataLoadState.Loaded)
			{
				source.volume = 1.0f;
				source.Play();
				curState = PlayState.playing;
				stateTime = 0;
				stopDelay = 0;
			}
			if (stateTime >= 30.0f) // timeout
			{
				Debug.Log("AudioManager: Loading timeout");
				curState = PlayState.stopped;
				stateTime = 0;
			}
		}
		else if (curState == PlayState.playing)
		{
			// A track counts as finished only after 2 s of continuous silence. For example, 1.5 s
			// of silence followed by one playing frame resets the count.
			if (!source.isPlaying)
			{
				stopDelay += deltaTime;
				if (stopDelay >= 2f)
				{
					Debug.Log("AudioManager: " + (source.clip != null ? source.clip.name : playing) + " finished playing");
					curState = PlayState.stopped;
					playing = "";
					source.clip = null;
					stopDelay = 0;
				}
			}
			else
			{
				stopDelay = 0;
			}
		}
		else if (curState == PlayState.fadingOut)
		{
			// The source stops 1.2 s after the fade began, which is fadeTime plus 0.2 s.
			if (stateTime >= fadeTime + 0.2f)
			{
				Debug.Log("AudioManager: Fading out " + (source.clip != null ? source.clip.name : playing));
				source.Stop();
				curState = PlayState.stopped;
				playing = "";
				source.clip = null;
			}
		}
	}
	
	#region Old AudioManager Methods
	/// <summary>
	/// While isEnabled is false, the stopped branch never starts a track, even if Play is called
	/// later.
	/// </summary>
	public static void SetSound(bool isSoundOn)
	{
		if(isSoundOn) {
			AudioManager.Instance.isEnabled = true;
			AudioManager.Instance.Play();
		}
		else {
			AudioManager.Instance.isEnabled = false;
			AudioManager.Instance.Stop();
		}
	}
	#endregion
}
