/*
 * Keeps a queue of pre-built, inactive card objects, each with a disabled UIDragCard aimed at its
 * own transform, so callers can get one without waiting for instantiation. Start loads the Card
 * resource and runs a coroutine that adds one object per pass, up to 120. GetObject takes from the
 * queue, or builds an object on the spot when the queue is empty and flags the coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CardObjectFactory : MonoBehaviour
{
	const int MAX_OBJECTS_IN_POOL = 120;
	static CardObjectFactory instance;
	bool stall = false;
	GameObject masterResource;
	Queue<GameObject>	pool = new Queue<GameObject>();

	public static GameObject GetObject()
	{
		GameObject go;
		if (instance.pool.Count == 0)
		{
			go = (GameObject)Instantiate(instance.masterResource, Vector3.zero, Quaternion.identity);
			go.AddComponent<UIDragCard>();
			go.GetComponent<UIDragCard>().target = go.transform;
			go.GetComponent<UIDragCard>().enabled = false;

			// Flags Factory to take its extra pause on its next pass, because demand has emptied
			// the pool.
			instance.stall = true;
		}
		else
		{
			go = instance.pool.Dequeue();
			go.transform.parent = null;
			go.SetActive(true);
		}
		return go;
	}

	public void 	Start()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);

		masterResource = (GameObject)Resources.Load("Card");

		CoroutineManager.Start(Factory());
	}
	
	IEnumerator		Factory()
	{
		yield return 8;

		while (true)
		{
			GameObject go = null;
			if (pool.Count < MAX_OBJECTS_IN_POOL)
			{
				go = (GameObject)Instantiate(masterResource);
				go.AddComponent<UIDragCard>();
				go.GetComponent<UIDragCard>().target = go.transform;
				go.GetComponent<UIDragCard>().enabled = false;
				go.SetActive(false);

				go.transform.parent = gameObject.transform;

				pool.Enqueue(go);
			}

			yield return null;
			yield return null;
			// The extra yield happens when the pool is full or after GetObject had to build its
			// own object; the flag is cleared so it applies once.
			if (pool.Count == MAX_OBJECTS_IN_POOL || stall)
			{
				stall = false;
				yield return 1;
			}
		}
	}
}
