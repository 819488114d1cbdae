/*
 * Runs HTTP downloads as Unity coroutines and tracks their progress in one shared component that
 * persists across scenes. Post fetches text, and GetAsset fetches a texture or an asset bundle.
 * Both write into a NetworkingResult supplied by the caller instead of returning a value, so the
 * caller starts the coroutine and reads the result afterwards. Each call appends its URL to urls
 * and a 0 to progresses, updates the matching progresses entry on every polling pass, and removes
 * both entries when the request ends. The Instance lookup finds or creates the component that
 * holds these lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Security.Cryptography;

public class NetworkingManager : MonoBehaviour {
    /// <summary>
    /// Cached after the first successful Instance lookup, so later calls skip the scene search.
    /// </summary>
    private static NetworkingManager _instance;

    /// <summary>
    /// Holds the URL of each request in flight, and the progresses entry at the same position is
    /// its percentage. Both lists are appended to and removed from together so their positions stay
    /// aligned.
    /// </summary>
    public List<string> urls = new List<string>();
    public List<int> progresses = new List<int>();

    public NetworkingManager() {}

    public static NetworkingManager Instance {
        get {
            // Searches the scene for an object named NetworkingManager. If none exists, it creates
            // a new object named GameManager, and after that the cached _instance is returned
            // without searching.
            if (_instance == null) {
                GameObject _obj = GameObject.Find("NetworkingManager");
                if (_obj == null) {
                    Debug.Log("Creating new NetworkingManager object...");
                    _obj = new GameObject("GameManager");
                    _instance = _obj.AddComponent<NetworkingManager>();

                } else {
                    // GetComponent returns null when the found object lacks this component, and
                    // then _instance stays null and the search repeats on the next access.
                    _instance = _obj.GetComponent<NetworkingManager>();
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Holds the outputs that Post and GetAsset fill in while they run. The caller keeps the
    /// reference and checks isDone and error, then reads response, texture or bundle.
    /// </summary>
    public class NetworkingResult {
        public string error = string.Empty;
        public bool isDone = false;
        public int progress = 0;
        public string response = string.Empty;
        public Texture texture;
        public AssetBundle bundle;

        public NetworkingResult() {}
    }

    public void Start() {
        // Keeps the object, along with the URL and progress lists it holds, alive across scene
        // loads.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Coroutine that sends a request to url and copies the response body text into result.response
    /// on success, or a message into result.error otherwise. Progress is published both in
    /// result.progress and in the shared progresses list.
    /// </summary>
    public static IEnumerator Post(string url, NetworkingResult result) {
        Instance.urls.Add(url);
        Instance.progresses.Add(0);
        // IndexOf returns the first match, so when the same URL is requested twice at once, both
        // calls read and remove the earliest entry.
        int index = Instance.urls.IndexOf(url);

        // error is not cleared here, so it keeps its previous value until one of the switch cases
        // below sets it.
        result.response = string.Empty;
        result.isDone = false;
        result.progress = 0;

        BestHTTP.HTTPRequest request;
        // A URL containing .php anywhere, including in its query string, uses the constructor with
        // the extra arguments.
        if (url.Contains(".php")) {
            request = new BestHTTP.HTTPRequest(new Uri(url), true, true, null).Send();
        } else {
            request = new BestHTTP.HTTPRequest(new Uri(url)).Send();
        }
        string status;

        // Relies on the BestHTTP state order, in which every state before Finished means the
        // request is still running.
        while (request.State < BestHTTP.HTTPRequestStates.Finished) {
            // The guard skips the division while DownloadLength is 0, so progress keeps its last
            // value; for example, 300 of 1200 bytes gives 25.
            if (request.DownloadLength > 0) {
                result.progress = (int) (request.Downloaded * 100 / request.DownloadLength);
            }

            // The index is looked up again on each pass because other requests may have been
            // removed from the lists, which shifts positions.
            index = Instance.urls.IndexOf(url);
            Instance.progresses[index] = result.progress;

            // Unity resumes a coroutine that yields a plain float on the next frame, so this polls
            // once per frame.
            yield return 0.1f;
        }


        // isDone is set before the switch, so a state not handled below still ends with isDone
        // true and the old error text.
        result.isDone = true;
        result.progress = 100;

        switch (request.State) {
            // The request finished without any problem.
            case BestHTTP.HTTPRequestStates.Finished:
                if (request.Response.IsSuccess) {
                    result.response = request.Response.DataAsText;
                    result.error = string.Empty;
                } else {
                    status = string.Format("Request finished Successfully, but the server sent an error. Status Code: {0}-{1} Message: {2}",
                        request.Response.StatusCode,
                        request.Response.Message,
                        request.Response.DataAsText);
                    Debug.LogWarning(status);
                    result.error = status;
                }

                break;

            // The request finished with an unexpected error. The request's Exception property may contain more info about the error.
            case BestHTTP.HTTPRequestStates.Error:
                status = "Request Finished with Error! " + (request.Exception != null ? (request.Exception.Message + "\n" + request.Exception.StackTrace) : "No Exception");
                Debug.LogError(status);
                result.error = status;
                break;

            // The request aborted, initiated by the user.
            case BestHTTP.HTTPRequestStates.Aborted:
                status = "Request Aborted!";
                Debug.LogWarning(status);
                result.error = status;
                break;

            // Ceonnecting to the server is timed out.
            case BestHTTP.HTTPRequestStates.ConnectionTimedOut:
                status = "Connection Timed Out!";
                Debug.LogError(status);
                result.error = status;
                break;

            // The request didn't finished in the given time.
            case BestHTTP.HTTPRequestStates.TimedOut:
                status = "Processing the request Timed Out!";
                Debug.LogError(status);
                result.error = status;
                break;
        }

        // Removes this request's entries at the same position from both lists, keeping the
        // remaining pairs aligned.
        index = Instance.urls.IndexOf(url);
        Instance.progresses.RemoveAt(index);
        Instance.urls.RemoveAt(index);
    }

    /// <summary>
    /// Coroutine that downloads url as a Texture2D when it ends in .png or .jpg, and otherwise as
    /// an AssetBundle, storing it in result.texture or result.bundle. On the web player, bundles go
    /// through the WWW cache, and all other cases use BestHTTP and load from the bytes in memory.
    /// </summary>
    public static IEnumerator GetAsset(string url, NetworkingResult result) {
        Instance.urls.Add(url);
        Instance.progresses.Add(0);

        // texture and error are not reset, so they keep values from an earlier use of the same
        // result object.
        result.bundle = null;
        result.isDone = false;
        result.progress = 0;

        string status = string.Empty;
        int index = 0;
        bool isTexture = false;
        // The check is case-sensitive, so .PNG or .jpeg URLs are treated as bundles.
        if (url.EndsWith(".png") || url.EndsWith(".jpg")) {
            isTexture = true;
        }

        if (!isTexture && Application.isWebPlayer) {
            WWW request = null;
            try {
                int version = 0;
                // The cache version comes from the five characters at position 25 of the URL. If
                // they are not a number, TryParse leaves version at 0, and a URL shorter than 30
                // characters makes Substring throw, which the catch only logs.
                int.TryParse(url.Substring(25, 5), out version);
                request = WWW.LoadFromCacheOrDownload(url, version);
            } catch (Exception e) {
                Debug.LogError("*** Caught exception in NetworkingManager: " + e.ToString() + "\n" + e.StackTrace.ToString());
            }
            yield return null;

            // Exits either when the download completes or as soon as WWW reports an error.
            while (!request.isDone && string.IsNullOrEmpty(request.error)) {
                yield return null;
                result.progress = (int) (request.progress * 100f);
                index = Instance.urls.IndexOf(url);
                Instance.progresses[index] = result.progress;
            }
            yield return null;

            try {
                result.isDone = true;
                result.progress = 100;

                if (string.IsNullOrEmpty(request.error)) {
                    result.bundle = request.assetBundle;
                    result.error = string.Empty;
                } else {
                    status = "Download error for " + url + ": " + request.error;
                    Debug.LogWarning(status);
                    result.error = status;
                }
                // Disposes of the WWW object after its assetBundle has been stored in result.
                if (request != null) request.Dispose();
            } catch (Exception e) {
                Debug.LogError("*** Caught exception in NetworkingManager: " + e.ToString() + "\n" + e.StackTrace.ToString());
            }
        } else {
            BestHTTP.HTTPRequest request = new BestHTTP.HTTPRequest(new Uri(url)).Send();
            // Uses the same polling as Post, but yields null, which also resumes on the next
            // frame.
            while (request.State < BestHTTP.HTTPRequestStates.Finished) {
                if (request.DownloadLength > 0) {
                    result.progress = (int) (request.Downloaded * 100 / request.DownloadLength);
                }

                index = Instance.urls.IndexOf(url);
                Instance.progresses[index] = result.progress;
                yield return null;
            }
            switch (request.State) {
                // The request finished without any problem.
                case BestHTTP.HTTPRequestStates.Finished:
                    if (request.Response.IsSuccess) {
                        if (isTexture) {
                            // LoadImage replaces the 256x256 starting size with the dimensions of
                            // the decoded image.
                            Texture2D tex = new Texture2D(256, 256, TextureFormat.RGB24, false);
                            tex.LoadImage(request.Response.Data);
                            // Repeat makes UV coordinates outside 0 to 1 tile the image.
                            tex.wrapMode = TextureWrapMode.Repeat;
                            result.texture = tex;
                            result.error = string.Empty;
                            result.isDone = true;
                            result.progress = 100;
                        } else {
                            // Yielding the AssetBundleCreateRequest suspends the coroutine until
                            // Unity has finished building the bundle from the downloaded bytes.
                            AssetBundleCreateRequest async = AssetBundle.LoadFromMemoryAsync(request.Response.Data);
                            yield return async;
                            result.bundle = async.assetBundle;
                            result.error = string.Empty;
                            result.isDone = true;
                            result.progress = 100;
                        }
                    } else {
                        status = string.Format("Request finished Successfully, but the server sent an error. Status Code: {0}-{1} Message: {2}",
                            request.Response.StatusCode,
                            request.Response.Message,
                            request.Response.DataAsText);
                        Debug.LogWarning(status);
                        result.error = status;
                        // Unlike Post, this branch does not set isDone before the switch, so each
                        // case sets it, and a state outside these cases leaves isDone false.
                        result.isDone = true;
                        result.progress = 100;
                    }

                    break;

                // The request finished with an unexpected error. The request's Exception property may contain more info about the error.
                case BestHTTP.HTTPRequestStates.Error:
                    status = "Request Finished with Error! " + (request.Exception != null ? (request.Exception.Message + "\n" + request.Exception.StackTrace) : "No Exception");
                    Debug.LogError(status);
                    result.error = status;
                    result.isDone = true;
                    result.progress = 100;
                    break;

                // The request aborted, initiated by the user.
                case BestHTTP.HTTPRequestStates.Aborted:
                    status = "Request Aborted!";
                    Debug.LogWarning(status);
                    result.error = status;
                    result.isDone = true;
                    result.progress = 100;
                    break;

                // Ceonnecting to the server is timed out.
                case BestHTTP.HTTPRequestStates.ConnectionTimedOut:
                    status = "Connection Timed Out!";
                    Debug.LogError(status);
                    result.error = status;
                    result.isDone = true;
                    result.progress = 100;
                    break;

                // The request didn't finished in the given time.
                case BestHTTP.HTTPRequestStates.TimedOut:
                    status = "Processing the request Timed Out!";
                    Debug.LogError(status);
                    result.error = status;
                    result.isDone = true;
                    result.progress = 100;
                    break;
            }

        }

        // Runs after either branch, removing the URL and progress pair added at the start.
        index = Instance.urls.IndexOf(url);
        Instance.progresses.RemoveAt(index);
        Instance.urls.RemoveAt(index);
    }

}
