using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Loads card textures ahead of use, one at a time, each after the loading delay, through
// the AssetBundleManager; a texture stays in the queue until its load has finished.
public class TexturePreloader : MonoBehaviour
{
	public const float DEFAULT_LOAD_DELAY = 0.1f;

	private static List<string> queue = new List<string>();
	private static float loadingDelay = DEFAULT_LOAD_DELAY;
	private static TexturePreloader instance;

	public static void PreloadTexture(string textureName)
	{
		if (instance == null)
		{
			GameObject go = new GameObject("TexturePreloader");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<TexturePreloader>();
			instance.StartCoroutine(instance.LoadQueue());
		}
		if (!queue.Contains(textureName))
			queue.Add(textureName);
	}

	public static bool IsInQueue(string textureName)
	{
		return queue.Contains(textureName);
	}

	public static void ClearQueue()
	{
		queue.Clear();
	}

	public static void SetLoadingDelay(float delay)
	{
		loadingDelay = delay;
	}

	private IEnumerator LoadQueue()
	{
		while (true)
		{
			if (queue.Count == 0)
			{
				yield return null;
				continue;
			}
			yield return new WaitForSeconds(loadingDelay);
			if (queue.Count == 0)
				continue;
			string textureName = queue[0];
			yield return AssetBundleManager.Load(textureName);
			queue.Remove(textureName);
		}
	}
}
