// Stand-in for LeanTween (Russell Savage's tweening library): tweens do nothing; move returns a
// description whose setters return it again.
using UnityEngine;

public enum LeanTweenType { easeOutQuad }

public class LTDescr
{
    public LTDescr setEase(LeanTweenType easeType) { return this; }
}

public class LeanTween : MonoBehaviour
{
    public static LTDescr move(RectTransform rectTrans, Vector3 to, float time) { return new LTDescr(); }
}
