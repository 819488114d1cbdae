/*
 * Keeps one persistent instance that loads scenes, immediately or after a delay, and plays GEAnim
 * move-in or move-out on a transform and optionally its subtree, switching Buttons on or off so
 * hidden controls stop taking clicks. Another helper finds the nearest ancestor Canvas.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GEAnimSystem : MonoBehaviour {

	private static GEAnimSystem instance;

	[Range(0.5f,10.0f)]
	public	float	m_GUISpeed = 1.0f;

	public	static GEAnimSystem	Instance
	{
		get{
			if(instance == null)
			{
				instance =	FindObjectOfType<GEAnimSystem>();
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

	void	Awake () {
		// The first copy to wake becomes the instance and survives scene loads; any later copy
		// destroys its own GameObject, so one remains.
		if(instance == null){
			instance = this;
		   	DontDestroyOnLoad( this );
		} else {
		    if ( this != instance )
				Destroy( this.gameObject );
		}
	}
		 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public	void	LoadLevel(string LevelName, float	delay)
	{
		// Zero or negative delay loads at once; a delay of 2 loads after 2 seconds of scaled time,
		// via a coroutine on this component.
		if(delay <= 0)
			SceneManager.LoadScene(LevelName);
		else
			StartCoroutine(LoadLevelDelay(LevelName, delay));
	}
	IEnumerator	LoadLevelDelay(string LevelName, float	delay)
	{
		yield return new WaitForSeconds(delay);
		SceneManager.LoadScene(LevelName);
	}


	//////////////////////////////////////////////////////////////////////////////////////////////////////
	//	GUI Panels and Elements

	public	void	MoveIn(Transform trans, bool	EffectsOnChildren)
	{
		// GEAnim and Button are optional, and a missing one is skipped; with EffectsOnChildren the
		// same steps repeat depth-first on each descendant.
		GEAnim anim = (GEAnim)trans.gameObject.GetComponent(typeof(GEAnim));
		if(anim != null)
		{
			anim.MoveIn();
		}

		Button button = (Button)trans.gameObject.GetComponent(typeof(Button));
		if(button != null)
		{
			button.enabled = true;
		}

		if(EffectsOnChildren)
		{
			foreach(Transform child in trans){
				MoveIn(child, EffectsOnChildren);
			}
		}
	}
	/// <summary>
	/// Mirror of MoveIn: plays the move-out animation and disables the Button.
	/// </summary>
	public	void	MoveOut(Transform trans, bool	EffectsOnChildren)
	{
		GEAnim anim = (GEAnim)trans.gameObject.GetComponent(typeof(GEAnim));
		if(anim != null)
		{
			anim.MoveOut();
		}

		Button button = (Button)trans.gameObject.GetComponent(typeof(Button));
		if(button != null)
		{
			button.enabled = false;
		}
		
		if(EffectsOnChildren)
		{
			foreach(Transform child in trans){
				MoveOut(child, EffectsOnChildren);
			}
		}
	}

	public	void	EnableButton(bool	Enable)
	{
		// Only Buttons on active objects are found.
		Button[] buttons = FindObjectsOfType<Button>();
		foreach(Button b in buttons)
		{
			b.enabled = Enable;
		}
	}

	/// <summary>
	/// Always recurses the whole subtree, unlike MoveIn and MoveOut.
	/// </summary>
	public	void	EnableButton(Transform trans, bool	Enable)
	{
		Button button = (Button)trans.gameObject.GetComponent(typeof(Button));
		if(button != null)
		{
			button.enabled = Enable;
		}
		
		foreach(Transform child in trans){
			EnableButton(child, Enable);
		}
	}

	public	Canvas	GetParent_Canvas(Transform trans)
	{
		// Starts at the parent, so a Canvas on trans itself is ignored; returns the nearest
		// ancestor Canvas, or null.
		Transform t = trans.parent;
		
		while(t != null){
			Canvas canvas = (Canvas)t.gameObject.GetComponent(typeof(Canvas));
			if(canvas != null)
			{
				return canvas;
			}
			
			t = t.parent;
		}
		
		return null;
	}

}
