/*
 * Downloads Unity asset bundles on demand and keeps them in a reference-counted, size-limited
 * cache on one persistent component. Initialize creates that component and starts Init, which
 * fetches a name and version list into versions. Load waits for that list, queues the name in
 * loadingAssets, limits concurrent downloads by queue position, tries up to three times and stores
 * the bundle with AddToCache. Callers then take the bundle with GetFromCache, which raises its
 * reference count, and release it with UnloadAsset. Only bundles with a count of zero or below can
 * be evicted, and the audio and texture helpers chain these steps and apply the bundle's main
 * asset.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using BestHTTP;
using BestHTTP.Caching;

/// Provides mechanisms for loading Asset Bundles,
/// using BestHTTP for downloading and caching.

/// The first time this class is requested, a single static instance of
/// AssetBundleManager is created, which will not be destroyed between scenes.

public class AssetBundleManager : MonoBehaviour {
	/// <summary>
	/// Queue positions allowed to proceed in Load: 5 when the bundle must be downloaded, 50 when
	/// the HTTP cache already holds it.
	/// </summary>
	public const int MAX_DOWNLOAD_THREADS = 5;
    public const int MAX_LOAD_THREADS = 50;
    
    public static bool initialized = false;
    public static int initializedPercent = 0;
    /// <summary>
    /// Maps each asset name to its version string as read from the list Init downloads; a name
    /// absent here is treated as an unknown asset.
    /// </summary>
    Hashtable versions = new Hashtable();
    /// <summary>
    /// Names currently inside Load, in arrival order; an entry's index is its queue position for a
    /// download slot.
    /// </summary>
    public List<string> loadingAssets = new List<string>();
    /// <summary>
    /// Names marked for cancellation; Load checks a mark only before a download starts, and clears
    /// it when Load finishes.
    /// </summary>
    public List<string> cancelLoading = new List<string>();
    /// <summary>
    /// Limit counts bundles, not bytes, and a full cache can still grow when no entry is evictable.
    /// </summary>
    public int MAX_CACHE = 200;
    
    Dictionary<string, Uri> cachedUri = new Dictionary<string, Uri>();
    /// <summary>
    /// Parallel to cachedData index for index, ordered from least to most recently used.
    /// </summary>
    public List<string> cachedNames = new List<string>();
    public List<CachedData> cachedData = new List<CachedData>();
    public class CachedData {
        public int refCount;
        public AssetBundle bundle;
    }

    public static AssetBundleManager _instance = null;
    
    public static void Initialize() {
        if (_instance == null) {
            GameObject obj = new GameObject("AssetBundleManager");
            DontDestroyOnLoad(obj);
            _instance = obj.AddComponent<AssetBundleManager>();
            CoroutineManager.Start(_instance.Init());
            
            int memorySize = SystemInfo.systemMemorySize;
            Debug.Log("AssetBundleManager Initializing...");
            Debug.Log(""+memorySize+"mb system memory)");
            // With 10000 MB or less the limit halves, so 200 becomes 100.
            if (memorySize <= 10000) {
                // minimum system memory
                _instance.MAX_CACHE = _instance.MAX_CACHE / 2;
            }
        }
    }

    /// <summary>
    /// Memoizes one Uri per URL string so repeated HTTP cache checks reuse it.
    /// </summary>
    static Uri GetUri(string url) {
    	Uri uri;
    	if (_instance.cachedUri.TryGetValue(url, out uri)) {
    		return uri;
    	}
    	uri = new Uri(url);
    	_instance.cachedUri.Add(url, uri);
    	return uri;
    }
    
    /// <summary>
    /// Counts one more user and moves the entry to the end of both lists, so eviction, which scans
    /// from the front, reaches it last; an absent name returns null and changes nothing.
    /// </summary>
    AssetBundle GetFromCache(string assetName) {
        int index = cachedNames.IndexOf(assetName);
    	if (index == -1) {
            return null;
        }
        
    	CachedData data = cachedData[index];
        data.refCount++;
        cachedNames.RemoveAt(index);
        cachedData.RemoveAt(index);
        cachedNames.Add(assetName);
        cachedData.Add(data);
        
        AssetBundle bundle = data.bundle;
        return bundle;
    }

    /// <summary>
    /// Releases one reference taken by GetFromCache; the bundle stays loaded and only becomes
    /// evictable in AddToCache once its count is zero or below.
    /// </summary>
    public static void UnloadAsset(string assetName) {
    	int index = _instance.cachedNames.IndexOf(assetName);
    	if (index == -1) {
            return;
        }
        _instance.cachedData[index].refCount--;
        if (_instance.cachedData[index].refCount < 0) {
            Debug.LogWarning("Reference count for "+ assetName +" is "+_instance.cachedData[index].refCount);
        }
    }
    
    void AddToCache(string assetName, AssetBundle bundle) {
    	// Evicts from the front, choosing the least recently used entry with no users, until the
    	// count drops below MAX_CACHE, and unloads that bundle along with its loaded objects.
    	while (cachedNames.Count >= MAX_CACHE) {
            int index = -1;
            for (int i=0 ; i < cachedNames.Count ; ++i) {
                if (cachedData[i].refCount <= 0) {
                    index = i;
                    break;
                }
            }
            if (index == -1) {
                Debug.LogWarning("No unused asset bundles to remove from the cache!");
                // If every entry is in use, the new bundle is added anyway and the cache goes past
                // the limit.
                break;
            }
            CachedData unload = cachedData[index];
            cachedNames.RemoveAt(index);
            cachedData.RemoveAt(index);
            unload.bundle.Unload(true);
        }
        CachedData cached = new CachedData();
        // New entries start with no users; whoever called Load takes its reference through
        // GetFromCache.
        cached.refCount = 0;
        cached.bundle = bundle;
        cachedNames.Add(assetName);
        cachedData.Add(cached);
    }
    
    /// <summary>
    /// Only marks names; Load acts on a mark while waiting for a slot or just before downloading.
    /// </summary>
    public static void CancelLoading() {
        for (int i=0 ; i < _instance.loadingAssets.Count ; ++i) {
            _instance.cancelLoading.Add(_instance.loadingAssets[i]);
        }
    }
    
    public static void CancelLoading(string assetName) {
        if (_instance.loadingAssets.Contains(assetName)) {
            _instance.cancelLoading.Add(assetName);
        }
    }
    
    IEnumerator Init() {
        if (initialized) {
            yield break;
        }
        
        string url = BuildConfig.cardsBaseUrl + "assets" + BuildConfig.resourcesVersion + ".txt";
        Debug.Log("Downloading "+url+"...");
        NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
        CoroutineManager.Start(NetworkingManager.Post(url, result));
        while (!result.isDone) {
            initializedPercent = result.progress;
            yield return 0.5f;
        }
        // On a failed request versions stays empty but initialized is still set, so Load and
        // AssetShouldExist then treat every asset as unknown.
        if (result.error == string.Empty) {
            string[] lines = result.response.Split('\n');
            Debug.Log("Found "+(lines.Length-1)+" asset records");
            for (int i=0 ; i < lines.Length ; ++i ) {
                // Each line is read as name, version and a third field; lines without exactly
                // three comma-separated fields are skipped.
                string[] data = lines[i].Split(',');
                if (data.Length != 3) {
                    continue;
                }
                versions.Add(data[0], data[1]);
            }
            Debug.Log("Processed "+versions.Count+" records");
        }
        initialized = true;
    }

    /// <summary>
    /// Finishes when the bundle is cached, unknown, cancelled or has failed three times; Load
    /// itself never takes a reference.
    /// </summary>
    public static IEnumerator Load(string assetName) {
        if (!initialized) {
            Initialize();
        }
        while (!initialized) {
            yield return 1f;
        }
        
    	if (_instance.cachedNames.Contains(assetName)) {
            // already loaded..
            yield break;
        }

        // Another caller is loading the same name, so this waits for it instead of downloading
        // twice, then checks the cache again.
        while (_instance.loadingAssets.Contains(assetName)) {
            // being loaded..
            yield return 0.3f;
        }
        if (_instance.cachedNames.Contains(assetName)) {
            // already loaded..
            yield break;
        }
        
        if (!_instance.versions.Contains(assetName)) { 
            Debug.LogWarning("Unknown asset "+assetName);
            yield break;
        }
        
        string url = _instance.GetUrlForAsset(assetName);
    	
    	// wait until we have a download slot
        _instance.loadingAssets.Add(assetName);
        // A bundle already in the HTTP cache may use the wider limit of 50. For example, a name at
        // index 6 with no cached copy waits until two earlier names leave loadingAssets.
        int maxThreads = MAX_DOWNLOAD_THREADS;
        if (AssetWasCached(assetName)) {
            maxThreads = MAX_LOAD_THREADS;
        }
        while (_instance.loadingAssets.IndexOf(assetName) >= maxThreads){
            if (_instance.cancelLoading.Contains(assetName)) {
                break;
            }
            yield return 0.1f;
        }

        // A download error or an empty bundle each use up one of three attempts. An empty bundle
        // also drops its HTTP cache entry, so the next attempt fetches it again instead of reading
        // the same cached data.
        int retries = 3;
        if (!_instance.cancelLoading.Contains(assetName)) {    
            while (retries > 0) {
                NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
                yield return NetworkingManager.GetAsset(url, result);
                if (result.error != string.Empty) {
                    Debug.LogWarning("Error downloading "+url+": "+result.error);
                    retries--;
                }
                else if (result.bundle == null) {
                    Debug.LogWarning("    Asset bundle for "+assetName+" is null!");
                    retries--;
                    if (retries == 0) {
                        Debug.LogError("    Unable to download "+assetName);
                    }
                    HTTPCacheService.DeleteEntity(GetUri(url), true);
                }
                else {
                    _instance.AddToCache(assetName, result.bundle);
                    retries = 0;
                }
            }
        }
        // Runs on every path after the name was queued, freeing its slot and clearing any cancel
        // mark; a cancel requested during a download does not stop that download.
        _instance.cancelLoading.Remove(assetName);
        _instance.loadingAssets.Remove(assetName);
    }
    
    public static bool AssetShouldExist(string assetName) {
        if (!initialized) {
            Initialize();
        }
        if (_instance.versions.Contains(assetName)) {
            return true;
        }
        return false;
    }
    
    /// <summary>
    /// Builds base, version, platform folder, name and .unity3d; version 7 on Android gives
    /// base7/android/name.unity3d. A version that does not parse as an integer becomes 0, editor
    /// and web player are checked first, and other platforms get no folder.
    /// </summary>
    string GetUrlForAsset(string assetName) {
        if (!versions.Contains(assetName)) { 
            Debug.LogError("Can't get Url for asset: "+assetName);
            return string.Empty;
        }
        
        int version = 0;
    	int.TryParse((string)_instance.versions[assetName], out version);
    	string url = BuildConfig.cardsBaseUrl + version;
        if (Application.isWebPlayer || Application.isEditor) {
            url += "/web/";
        }
        else if (Application.platform == RuntimePlatform.Android) {
            url += "/android/";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer) {
            url += "/ios/";
        }
        else if (Application.platform == RuntimePlatform.OSXPlayer) {
            url += "/osx/";
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer) {
            url += "/pc/";
        }
        url += assetName;
        url += ".unity3d";
        return url;
    }
    
    /// <summary>
    /// True if the bundle is in memory or its URL has an entry in the BestHTTP cache; Load uses
    /// this to pick its slot limit.
    /// </summary>
    public static bool AssetWasCached(string assetName) {
        if (!initialized) {
            Initialize();
        }
        if (_instance.cachedNames.Contains(assetName)) {
            return true;
        }
        if (!AssetShouldExist(assetName)) {
            return false;
        }

        string url = _instance.GetUrlForAsset(assetName);
        if (url == string.Empty) {
            return false;
        }
        
        if (HTTPCacheService.HasEntity(GetUri(url))) {
	            return true;
        }
        
        return false;
    }
	
    public static void LoadAudioAsync(AudioSource source, string assetName) {
    	if (!AssetShouldExist(assetName)) {
            return;
        }
    	CoroutineManager.Start(_instance._LoadAudioForSource(source, assetName));
    }
    
    /// <summary>
    /// Takes a reference through GetFromCache, then plays the main asset and updates AudioManager
    /// state, doing nothing if the source is gone or the bundle is missing.
    /// </summary>
    IEnumerator _LoadAudioForSource(AudioSource source, string assetName) {
    	yield return Load(assetName);

    	AudioClip clip = null;
    	AssetBundle cached = GetFromCache(assetName);
		if (cached != null) {
			clip = (AudioClip)cached.mainAsset;
		}
        
        if (source != null && clip != null) {
            source.clip = clip;
            source.volume = 1;
            source.Play();
            AudioManager.Instance.curState = AudioManager.PlayState.playing;
            AudioManager.Instance.stateTime = 0;
            Debug.Log("AudioManager now playing "+clip.name);
        }
    }

    public static CoroutineManager.CoroutineInfo LoadTextureForObjectAsync(GameObject obj, string texName) {
    	if (!AssetShouldExist(texName)) {
            return null;
        }
    	return CoroutineManager.Start(_instance._LoadTextureForObject(obj, texName));
    }

    IEnumerator _LoadTextureForObject(GameObject obj, string texName) {
        // The name acts as a request token: a later request renames the object, so the final check
        // applies the texture only if this request is still the latest.
        obj.name = texName;
        // Names ending in fm are masks and go to the _Mask property, others to the main texture;
        // both show a loading placeholder until the bundle arrives.
        if (texName.EndsWith("fm")) {
            obj.GetComponent<Renderer>().material.SetTexture("_Mask", GameManager.loadingMaskTexture);
        }
        else {
            obj.GetComponent<Renderer>().material.mainTexture = GameManager.loadingTexture;
        }
    	yield return Load(texName);

    	if (obj == null || !obj.activeInHierarchy) {
    	    yield break;
    	}

    	Texture2D tex = null;
    	AssetBundle cached = GetFromCache(texName);
    	if (cached != null) {
    	    tex = (Texture2D)cached.mainAsset;
    	}
    	else {
            // A cache miss after Load, such as a cancel, failure or eviction, waits one step and
            // then starts a new request for the same object.
            yield return 1;
            Debug.LogWarning("Retrying for LoadTextureForObjectAsync "+texName);
            LoadTextureForObjectAsync(obj, texName);
            yield break;
        }
        
        
        if (obj != null && tex != null && obj.activeInHierarchy && obj.name == texName) {
            if (texName.EndsWith("fm")) {
                obj.GetComponent<Renderer>().material.SetTexture("_Mask", tex);
            }
            else {
                obj.GetComponent<Renderer>().material.mainTexture = tex;
            }
	    }
    }
}
