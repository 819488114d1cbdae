using UnityEngine;

// The targeting line of the "Targeting" prefab: it runs from Origin to Target, which follows
// the mouse unless input is blocked (a replayed or AI move places it).
public class RayCastMouseDrag : MonoBehaviour
{
	public Transform Origin;
	public Transform Target;
	public float YOffSet;
	public bool BlockedInput;
}
