using UnityEngine;

// The outline around a card object, coloured to highlight it.
public class CardOutline : MonoBehaviour
{
	public string color;

	public void SetColor(string newColor)
	{
		color = newColor;
	}
}
