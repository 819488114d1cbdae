// Stand-in for the Unity engine (UnityEngine): logging, time, screen, application, input,
// scenes and the rendering, sound and physics types, which draw, play and hit nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // The console shows every message, as Unity's does, but for two: a notice that an asset or a
    // sound is missing (there are none here) shows once, and what the engine logs while it
    // simulates the AI's look-ahead (GameModel.isSimulating) did not happen.
    public static class Debug
    {
        static readonly HashSet<string> missing = new HashSet<string>();
        static void Write(string message)
        {
            if (GameModel.liveModel != null && GameModel.isSimulating) return;
            if ((message.StartsWith("warning: Unknown asset ") || message.EndsWith(" wasn't loaded yet...")) && !missing.Add(message)) return;
            Console.WriteLine(message);
        }
        public static void Log(object message) { Write("" + message); }
        public static void LogWarning(object message) { Write("warning: " + message); }
        public static void LogError(object message) { Write("error: " + message); }
        public static void LogException(Exception e) { Write("exception: " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n')[0].Trim()); }
    }

    public static class Time
    {
        static readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1f;
        public static float realtimeSinceStartup { get { return (float)clock.Elapsed.TotalSeconds; } }
        internal static void Advance(float dt) { deltaTime = dt * timeScale; time += deltaTime; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 and assignable here; Unity's are read-only and report the real
        /// window size.
        /// </summary>
        public static int width = 1280;
        public static int height = 720;
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer, WP8Player, BlackBerryPlayer, OSXWebPlayer, WindowsWebPlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static bool isEditor;
        public static bool isWebPlayer;
        public static bool isMobilePlatform;
        public static bool isPlaying = true;
        public static bool runInBackground;
        public static int targetFrameRate = -1;
        /// <summary>
        /// Each read creates, if needed, a fixed folder under the system temp directory and returns
        /// its full path; Unity gives a per-product data folder.
        /// </summary>
        public static string persistentDataPath { get { return System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "QuasaRel")).FullName; } }
        public static string version = "3.12";
        public static bool quitRequested;
        public static void Quit() { quitRequested = true; }
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void ExternalCall(string function, params object[] args) { }
        public static void ExternalEval(string script) { }
    }

    public static class Resources
    {
        // There is no art here; the only prefabs are the blank ones the start (or a test) registers.
        public static Dictionary<string, Object> prefabs = new Dictionary<string, Object>(StringComparer.OrdinalIgnoreCase); // Unity's paths ignore case
        public static Object Load(string path) { Object o; return prefabs.TryGetValue(path, out o) ? o : null; }
        public static Object Load(string path, Type type) { return type == typeof(Material) ? new Material() : Load(path); } // a blank material
        /// <summary>
        /// Always null, even for a path registered in prefabs that the untyped Load would find;
        /// Unity's generic Load returns the asset.
        /// </summary>
        public static T Load<T>(string path) where T : Object { return null; }
        public static void UnloadUnusedAssets() { }
    }

    public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Keypad0, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, KeypadEnter, Home, LeftArrow, RightArrow, UpArrow, DownArrow, Mouse0 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int i) { return new Touch(); }
        public static bool GetMouseButton(int b) { return false; }
        public static bool GetMouseButtonDown(int b) { return false; }
        public static bool GetKey(KeyCode k) { return false; }
        public static bool GetKeyDown(KeyCode k) { return false; }
        public static bool GetKeyUp(KeyCode k) { return false; }
        public static float GetAxis(string axis) { return 0; }
    }

    public class Texture : Object
    {
        public int width = 256, height = 256;
        public TextureWrapMode wrapMode;
    }
    public enum TextureWrapMode { Repeat, Clamp }
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        /// <summary>
        /// Reports success for any non-empty bytes without decoding them, and width and height stay
        /// as they were; Unity decodes the image and resizes the texture to it.
        /// </summary>
        public bool LoadImage(byte[] data) { return data != null && data.Length > 0; }
        public void SetPixel(int x, int y, Color c) { }
        public void Apply() { }
    }
    public class Sprite : Object
    {
        public Texture2D texture;
    }
    public class Material : Object
    {
        Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Color color = Color.white;
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetTexture(string prop, Texture t) { textures[prop] = t; }
        public Texture GetTexture(string prop) { Texture t; return textures.TryGetValue(prop, out t) ? t : null; }
        public void SetTextureOffset(string prop, Vector2 offset) { }
    }
    public class Renderer : Component
    {
        Material[] mats = { new Material(), new Material(), new Material() };
        public bool enabled = true;
        /// <summary>
        /// material and sharedMaterial are the same first slot here, and materials hands out the
        /// array itself; Unity's material gives the renderer its own copy.
        /// </summary>
        public Material material { get { return mats[0]; } set { mats[0] = value; } }
        public Material sharedMaterial { get { return material; } set { material = value; } }
        public Material[] materials { get { return mats; } set { mats = value; } }
        public Bounds bounds;
    }
    public class LineRenderer : Renderer { }
    public class ParticleSystem : Component
    {
        public struct EmissionModule { public bool enabled { get; set; } }
        public Color startColor;
        public bool enableEmission;
        /// <summary>
        /// A new module on each read, so setting enabled on it changes nothing; Unity's module
        /// writes through to its particle system.
        /// </summary>
        public EmissionModule emission { get { return new EmissionModule(); } }
        public bool isPlaying;
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Clear() { }
    }
    public class ParticleEmitter : Component { public bool emit; }

    public class Camera : Behaviour
    {
        static Camera mainCamera;
        public static Camera main
        {
            get
            {
                // Takes any camera found, or makes one, and keeps it; Unity's main is the first
                // enabled camera tagged MainCamera, or null.
                if (!mainCamera) mainCamera = Object.FindObjectOfType<Camera>() ?? new GameObject("Main Camera").AddComponent<Camera>();
                return mainCamera;
            }
        }
        public static Camera current { get { return main; } }
        public float fieldOfView = 60;
        public float orthographicSize = 5;
        public bool orthographic;
        public float depth;
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(transform.position, transform.forward); }
        /// <summary>
        /// No projection: the screen centre plus 50 pixels per world unit of offset from the
        /// camera, ignoring rotation, so at 1280 by 720 a point 2 units to the right at the
        /// camera's depth gives (740, 360, 0).
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) { return new Vector3(Screen.width / 2f, Screen.height / 2f, 0) + (p - transform.position) * 50; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public Bounds bounds;
    }
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Transform transform { get { return collider ? collider.transform : null; } }
    }
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) { hit = new RaycastHit(); return false; }
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { hit = new RaycastHit(); return false; }
        public static RaycastHit[] RaycastAll(Ray ray) { return new RaycastHit[0]; }
    }
    public struct LayerMask
    {
        public int value;
        /// <summary>
        /// Always 0, whatever the name; Unity gives -1 for a name with no layer.
        /// </summary>
        public static int NameToLayer(string name) { return 0; }
    }

    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }
    public class AudioClip : Object
    {
        public float length;
        public AudioDataLoadState loadState = AudioDataLoadState.Loaded;
    }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop, playOnAwake;
        public float spatialBlend;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }
    public class AudioListener : Behaviour { public static float volume = 1; }
    public class Animation : Behaviour
    {
        public bool isPlaying;
        public bool Play() { return true; }
        public bool Play(string clip) { return true; }
        public void Stop() { }
    }

    public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string text) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float h) { } }
    public class TextAreaAttribute : Attribute { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }
    public static class SceneManager
    {
        // Scene names in build order; the host sets them and loads the requested scene.
        public static List<string> buildScenes = new List<string>();
        public static string activeScene = "";
        public static string pendingScene;
        public static Scene GetActiveScene() { return new Scene { name = activeScene, buildIndex = buildScenes.IndexOf(activeScene) }; }
        /// <summary>
        /// Only records pendingScene for the host to act on; Unity loads the scene itself.
        /// </summary>
        public static void LoadScene(string name) { pendingScene = name; }
        // An additive scene (a 3D background) holds no screen: there is nothing of it to load here.
        public static void LoadScene(string name, LoadSceneMode mode) { if (mode == LoadSceneMode.Single) pendingScene = name; }
        public static void LoadScene(int index) { pendingScene = buildScenes[index]; }
    }
}

namespace UnityEngine
{
    // Asset bundles hold Unity assets, which cannot be read here: a bundle made from bytes holds none.
    public class AssetBundle : Object
    {
        public Object mainAsset;
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] data) { return new AssetBundleCreateRequest { assetBundle = new AssetBundle() }; }
        public Object[] LoadAllAssets() { return mainAsset != null ? new[] { mainAsset } : new Object[0]; }
        public void Unload(bool unloadAllLoadedObjects) { }
    }
    public class AssetBundleCreateRequest : YieldInstruction
    {
        public AssetBundle assetBundle;
    }

    public class WWW : IDisposable
    {
        public bool isDone = true;
        public string error = "the web player cache is not available";
        public float progress = 1;
        public AssetBundle assetBundle;
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(); }
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }
        public void Dispose() { }
    }

    public static class Caching
    {
        public static bool CleanCache() { return true; }
    }
}

namespace UnityEngine
{
    public static class SystemInfo
    {
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
    }

    // The web player's socket policy: there is no web player here.
    public static class Security
    {
        public static bool PrefetchSocketPolicy(string ip, int port, int timeout) { return false; }
    }
}
