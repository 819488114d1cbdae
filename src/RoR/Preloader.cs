/*
 * Runs startup work as a coroutine through CoroutineManager, waiting a frame between steps. It
 * logs the current language, then starts Tapjoy and Vungle, each in its own try/catch so a failure
 * is only logged. Next it sets up BestHTTP and starts cache maintenance with a 30-day age and a
 * 250 MB size limit. Last, it requests card textures ahead of use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using I2.Loc;

public class Preloader : MonoBehaviour
{
    void Start()
    {
        CoroutineManager.Start(_Start());
    }

    private IEnumerator _Start()
    {
        yield return null;

        Debug.Log("Current language: " + LocalizationManager.CurrentLanguage);

        yield return null;


        // Tapjoy
		try
		{
			Debug.Log("Initializing Tapjoy");
			TapjoyAndroid.init("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY");
		}
		catch (Exception e)
		{
			Debug.Log("*** UNCAUGHT EXCEPTION IN TAPJOY INIT: " + e.ToString());
		}

        yield return null;


        // Vungle
		try
		{
			Debug.Log("Initializing Vungle");
			Vungle.init("YOUR_VUNGLE_ANDROID_APP_ID", "YOUR_VUNGLE_IOS_APP_ID", string.Empty);
			Debug.Log("Finished Vungle");
		}
		catch (Exception e)
		{
			Debug.Log("*** UNCAUGHT EXCEPTION IN VUNGLE INIT: " + e.ToString());
		}


        yield return null;


        // BestHTTP
        Caching.CleanCache();
        BestHTTP.HTTPManager.Setup();
        Debug.Log("Cache folder: " + BestHTTP.Caching.HTTPCacheService.CacheFolder);
        Debug.Log("Cache size: " + BestHTTP.Caching.HTTPCacheService.GetCacheSize());
        BestHTTP.Caching.HTTPCacheService.BeginMaintainence(new BestHTTP.Caching.HTTPCacheMaintananceParams(TimeSpan.FromDays(30), 250 * 1024 * 1024 /*250MB*/));


        yield return null;


        // Load some textures
        for (int i = 0; i <= 40; ++i)
        {
            // The loop bound is inclusive, so textures for numbers 0 through 40, 41 in all, are
            // requested.
            BasicCard.GetTextureForNumber(i);
        }
    }
}
