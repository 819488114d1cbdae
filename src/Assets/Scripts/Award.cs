/*
 * Fetches the player's gold and crystal totals from the server once, when the scene starts, and
 * keeps them in static fields any code can read. The reply is split on ';;;' and its first two
 * parts are parsed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Award : MonoBehaviour 
{
	public static int currentGold;
	public static int currentCrystal;

    public Award()
    {
    }

	private static Award _instance = null;
	public static Award Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject ob = GameObject.Find("Award");
				_instance = ob.GetComponent<Award>();
			}
			return _instance;
		}
	}
	
	void Awake()
	{
        
	}
	
	// Use this for initialization
	void Start () {
        CoroutineManager.Start(RequestAward());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    IEnumerator RequestAward()
    {
        string formData = "action=Award\n";
        Debug.Log(formData);
		
		NetworkingManager.NetworkingResult result = new NetworkingManager.NetworkingResult();
		yield return GameManager.Instance.DoPost("award.php", formData, true, result);
        string response = result.response;
        Debug.Log(response);

        // IndexOf above zero requires the separator to follow at least one character; a reply with
        // no separator, or one starting with it, leaves both totals unchanged.
        if (response.IndexOf(";;;") > 0)
        {
            string[] arr = response.Split(new string[] { ";;;" }, System.StringSplitOptions.None);
            
			int.TryParse(arr[0], out currentGold);
			int.TryParse(arr[1], out currentCrystal);
        }
    }
}
