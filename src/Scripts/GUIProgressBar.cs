using UnityEngine;

// A progress bar drawn with the GUI: the filled part is percent (0 to 1) of its rect.
public class GUIProgressBar : MonoBehaviour
{
	public float percent;
	public Texture2D background;
	public Texture2D foreground;
	private Rect barRect;

	public void SetBarSize(Rect rect)
	{
		barRect = rect;
	}

	public void DrawBar()
	{
		GUI.DrawTexture(barRect, background);
		GUI.DrawTexture(new Rect(barRect.x, barRect.y, barRect.width * Mathf.Clamp01(percent), barRect.height), foreground);
	}
}
