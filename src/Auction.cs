/*
 * Holds a frame texture on an otherwise empty MonoBehaviour component.
 */
using UnityEngine;

public class Auction : MonoBehaviour {

	private static Auction _instance;

    public Texture2D frameTexture;

	void Awake () {
	}

	void Start () {
	}

	void Update () {
	}
}
