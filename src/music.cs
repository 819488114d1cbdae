/*
 * Unity component that only holds an audio clip array and a string array.
 */
using UnityEngine;

public class Music : MonoBehaviour {

    public AudioClip[] music;
    public string[] musicFile;

}
