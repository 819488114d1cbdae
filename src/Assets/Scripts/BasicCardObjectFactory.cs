/*
 * Keeps a pool of inactive card objects built from the BasicCard prefab and hands them out on
 * request. Start registers the static instance and loads the prefab. A coroutine then fills the
 * pool up to 100 objects, one every two frames. GetObject takes an object from the pool, or builds
 * a new one when the pool is empty, so it relies on Start having run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BasicCardObjectFactory : MonoBehaviour
{
	private static BasicCardObjectFactory instance;

	GameObject masterResource;
	Queue<GameObject> pool = new Queue<GameObject>();
	const int MAX_OBJECTS_IN_POOL = 100;
	
	public static GameObject GetObject()
	{
		GameObject obj;
		if(instance.pool.Count == 0)
		{
			obj = (GameObject)GameObject.Instantiate(instance.masterResource);
			
			// for card dragging
			obj.AddComponent<UIDragCard>();
			obj.GetComponent<UIDragCard>().target = obj.transform;
		}
		else
		{
			obj = instance.pool.Dequeue();
			obj.transform.parent = null;
			obj.SetActive(true);
		}

		return obj;
	}

	public static void DeleteObject(GameObject obj)
	{
		Destroy (obj);
		return;
    }
    
	// Use this for initialization
	public void Start ()
    {
		instance = this;
		DontDestroyOnLoad( gameObject );
		
		masterResource = (GameObject)Resources.Load("BasicCard");
		CoroutineManager.Start(Factory());
	}
	
	// Pregen objects in pool
	IEnumerator Factory()
	{
		// Wait a little
		yield return 10;
		// keep pregenerating objects and putting them into our pool
		while(true) 
		{
			GameObject obj = null;
			if(pool.Count < MAX_OBJECTS_IN_POOL) 
			{
				obj = (GameObject)GameObject.Instantiate(masterResource);

				// for card dragging
				obj.AddComponent<UIDragCard>();
				obj.GetComponent<UIDragCard>().target = obj.transform;
			
				obj.SetActive(false);
				obj.transform.parent = gameObject.transform;
				pool.Enqueue(obj);
			}
			// Waiting two frames per object spreads the instantiation cost over time.
			yield return null; yield return null;
			if(pool.Count == MAX_OBJECTS_IN_POOL) 
			{
				yield return 1;
			}
		}
	}
}
