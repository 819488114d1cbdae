// Stand-in for iTween (Bob Berkebile's tweening library): tweens do nothing; Hash builds the
// argument table from name/value pairs as the original does.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { easeOutBounce }

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable(args.Length / 2);
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { }
    public static void MoveTo(GameObject target, Vector3 position, float time) { }
    public static void RotateTo(GameObject target, Hashtable args) { }
    public static void RotateBy(GameObject target, Hashtable args) { }
    public static void PunchRotation(GameObject target, Hashtable args) { }
}
