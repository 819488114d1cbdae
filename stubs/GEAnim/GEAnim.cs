// Stand-in for GEAnim (the GUI Animator's per-element animation): the moves finish at once, so
// nothing is ever animating; MoveOut hides the element, as the original does when it ends.
using UnityEngine;

public class GEAnim : MonoBehaviour
{
    public void MoveIn() { gameObject.SetActive(true); }
    public void MoveOut() { gameObject.SetActive(false); }
    public bool IsAnimating() { return false; }
}
