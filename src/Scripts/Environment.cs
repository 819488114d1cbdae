/*
 * Puts a chosen background texture on envObject and turns a released press or a mouse-up on it
 * into Gameplay.CardClick(null); SetEnvironment indexes environmentTextures directly, so envNo
 * must be a valid index.
 */
using UnityEngine;

public class Environment : MonoBehaviour
{
    public GameObject envObject;
    public Texture[] environmentTextures;

    public int curEnvironment = 0;

    // Use this for initialization
    private void Start()
    {
        SetEnvironment(curEnvironment);
    }

    private void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            return;
        }

        OnMouseUp();
    }

    private void OnMouseUp()
    {
        Gameplay.Instance.CardClick(null);
    }

    public void SetEnvironment(int envNo)
    {
        this.curEnvironment = envNo;

        envObject.GetComponent<Renderer>().material.mainTexture = environmentTextures[envNo];
    }
}
