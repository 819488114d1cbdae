using UnityEngine;

public class BGPlane : MonoBehaviour 
{
    public BGPlane()
    {
    }

	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnPress (bool isPressed)
	{
		if (isPressed)
		{
		}
		else 
		{
			OnMouseUp();
		}
	}

	public void OnMouseUp()
	{
		if(Gameplay.Instance != null)
		{
			Gameplay.Instance.CardClick(null);
		}
	}
}
