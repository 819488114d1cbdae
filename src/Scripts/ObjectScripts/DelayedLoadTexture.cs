/*
 * Defers texture loading for registered objects until the main camera first renders this object,
 * then frees the textures when it becomes invisible. RegisterTexture fills four index-aligned
 * lists and asks TexturePreloader to preload each name. OnWillRenderObject starts one
 * CoroutineManager coroutine per entry; each coroutine retries with trimmed or fallback names when
 * the asset is not expected to exist, then loads the main texture and, once that finishes, the
 * mask. OnBecameInvisible unloads the assets and clears the materials. The loaded flag flips
 * between these two callbacks, so each runs its work once per visibility cycle.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DelayedLoadTexture : MonoBehaviour
{
    /// <summary>
    /// Set once textures have been requested and cleared after unloading, so repeated renders do
    /// not request the textures again.
    /// </summary>
    private bool loaded = false;
    /// <summary>
    /// Entry i of all four lists describes one registration; RegisterTexture adds to every list,
    /// nulls included, to keep them aligned.
    /// </summary>
    private List<String> textureNames = new List<String>();
    private List<GameObject> objects = new List<GameObject>();
    private List<String> maskTextureNames = new List<String>();
    private List<GameObject> maskObjects = new List<GameObject>();
    private CoroutineManager.CoroutineInfo inProgress = null;

    public void ResetTextures()
    {
        textureNames.Clear();
        objects.Clear();
        maskTextureNames.Clear();
        maskObjects.Clear();
        // Clearing the flag lets the next main-camera render request whatever is registered
        // afterwards.
        loaded = false;
    }

    public void RegisterTexture(GameObject obj, String textureName, GameObject maskObj = null, String maskTextureName = null)
    {
        textureNames.Add(textureName);
        objects.Add(obj);
        TexturePreloader.PreloadTexture(textureName);

        // Added even when null so mask indices keep matching objects; a null or empty name is not
        // preloaded.
        maskTextureNames.Add(maskTextureName);
        maskObjects.Add(maskObj);
        if (maskTextureName != null && maskTextureName != "")
        {
            TexturePreloader.PreloadTexture(maskTextureName);
        }
    }

    //figures out where the textures are and loads them into the predetermined objects
    private void SetTextureFromBundle(GameObject obj, String textureName, GameObject maskObj, String maskTextureName)
    {
        // Each call, including the retries below, runs as its own coroutine, so the caller does
        // not wait for the load.
        CoroutineManager.Start(_SetTextureFromBundle(obj, textureName, maskObj, maskTextureName));
    }

    private IEnumerator _SetTextureFromBundle(GameObject obj, String textureName, GameObject maskObj, String maskTextureName)
    {
        CoroutineManager.CoroutineInfo ci = null;
        //we have to check a lot to prevent errors


        if (!AssetBundleManager.AssetShouldExist(textureName))
        {
            // TrimEnd strips every trailing 'b', so "x01bb" becomes "x01"; the retry drops the
            // mask.
            if (textureName.EndsWith("b"))
            {
                textureName = textureName.TrimEnd(new char[] { 'b' });
                SetTextureFromBundle(obj, textureName, null, null);
                yield break;
            }
            else if (textureName.EndsWith("f"))
            {
                textureName = textureName.TrimEnd(new char[] { 'f' });
                Debug.Log("   Retrying with " + textureName);
                SetTextureFromBundle(obj, textureName, null, null);
                yield break;
            }
            else if (textureName.EndsWith("fm")) //we can't find the back of the card, so we need to use a generic
            {
                // A name ending in "fm" gets the generic cards/se000fm texture from Resources as
                // obj's own _Mask.
                Texture2D tex = (Texture2D)Resources.Load("cards/se000fm");
                obj.GetComponent<Renderer>().material.SetTexture("_Mask", tex);
                yield break;
            }
            else
            {
                Debug.Log("   Fallback to back000");
                SetTextureFromBundle(obj, "back000", null, null);
                yield break;
            }
        }

        // ci is null when no load was started; the mask is handled only when a load started and a
        // mask object was given.
        ci = AssetBundleManager.LoadTextureForObjectAsync(obj, textureName);
        if (ci != null && maskObj != null)
        {
            // Shows the loading mask until the main texture finishes.
            maskObj.GetComponent<Renderer>().material.SetTexture("_Mask", GameManager.loadingMaskTexture);
            // Polls once per frame until the main texture load completes.
            while (!ci.isFinished)
            {
                yield return null;
            }
            // Unity compares destroyed objects equal to null, so this stops work after the
            // component is destroyed.
            if (this == null || this.gameObject == null)
            {
                yield break;
            }
            if (obj.name != textureName)
            {
                yield break;
            }
            if (maskObj == null)
            { //After the loading textures for the sprite, this texture may have disappeared.
                yield break;
            }
            // A missing mask asset falls back to the generic se000fm mask instead of a bundle
            // load.
            if (!AssetBundleManager.AssetShouldExist(textureName))
            {
                Texture2D tex = (Texture2D)Resources.Load("cards/se000fm");
                maskObj.GetComponent<Renderer>().material.SetTexture("_Mask", tex);
            }
            else
            {
                ci = AssetBundleManager.LoadTextureForObjectAsync(maskObj, maskTextureName);
            }
        }
    }//end _SetTextureFromBundle

    void OnWillRenderObject()
    {
        // Renders by any camera other than the main one never trigger loading.
        if (Camera.current != Camera.main) { return; }
        if (loaded == true) { return; }
        for (int i = 0; i < objects.Count; i++)
        {
            SetTextureFromBundle(objects[i], textureNames[i], maskObjects[i], maskTextureNames[i]);
        }
        loaded = true;
    }//end OnWillRenderObject

    //unloads textures when cards go off-screen
    public void OnBecameInvisible()
    {
        if (loaded == false) { return; }
        for (int i = 0; i < objects.Count; i++)
        {
            if (objects[i] != null)
            {
                Renderer objectRenderer = objects[i].transform.GetComponent<Renderer>();
                if (objectRenderer != null)
                {

                    Texture t = objectRenderer.material.mainTexture;
                    // Textures named "loading" are placeholders, so only real assets are unloaded;
                    // the slot is cleared either way.
                    if (t != null && t.name != "loading")
                    {
                        AssetBundleManager.UnloadAsset(textureNames[i]);
                    }
                    objectRenderer.material.mainTexture = null;
                }
            }
        }
        for (int i = 0; i < maskObjects.Count; i++)
        {
            if (maskObjects[i] != null)
            {
                Renderer maskRenderer = maskObjects[i].transform.GetComponent<Renderer>();
                if (maskRenderer != null)
                {
                    Texture m = maskRenderer.material.GetTexture("_Mask");
                    // Same rule for the "loading_foil" mask placeholder.
                    if (m != null && m.name != "loading_foil")
                    {
                        AssetBundleManager.UnloadAsset(maskTextureNames[i]);
                    }
                    maskRenderer.material.SetTexture("_Mask", null);
                }
            }
        }
        // Lets the next main-camera render load everything again.
        loaded = false;
    }//end OnBecameInvisible
}
