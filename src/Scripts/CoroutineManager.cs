using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Runs coroutines for code that is not a MonoBehaviour: each started coroutine steps once
// a frame (nested IEnumerators run in place, WaitForSeconds and a number of seconds wait); RunAllUntilComplete
// runs them all to their end at once, as the tests need.
public class CoroutineManager : MonoBehaviour
{
	public class CoroutineInfo
	{
		public bool isFinished;
		public Stack<IEnumerator> routines = new Stack<IEnumerator>();
		public float waitUntil;
	}

	private static List<CoroutineInfo> running = new List<CoroutineInfo>();
	private static CoroutineManager instance;

	public static CoroutineInfo Start(IEnumerator routine)
	{
		if (instance == null)
		{
			GameObject go = new GameObject("CoroutineManager");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<CoroutineManager>();
		}
		CoroutineInfo info = new CoroutineInfo();
		info.routines.Push(routine);
		running.Add(info);
		Step(info, false);
		return info;
	}

	public static void RunAllUntilComplete()
	{
		while (running.Count > 0)
		{
			foreach (CoroutineInfo info in running.ToArray())
				Step(info, true);
			running.RemoveAll(i => i.isFinished);
		}
	}

	void Update()
	{
		foreach (CoroutineInfo info in running.ToArray())
			if (Time.time >= info.waitUntil)
				Step(info, false);
		running.RemoveAll(i => i.isFinished);
	}

	// Runs the coroutine to its next yield; a WaitForSeconds is skipped when running to the end.
	private static void Step(CoroutineInfo info, bool toEnd)
	{
		while (info.routines.Count > 0)
		{
			IEnumerator top = info.routines.Peek();
			// The coroutine of a component that is gone ends, as the engine's does.
			System.Reflection.FieldInfo owner = top.GetType().GetField("<>4__this");
			if (owner != null && owner.GetValue(top) is Object && !(Object)owner.GetValue(top))
			{
				info.routines.Clear();
				break;
			}
			if (!top.MoveNext())
			{
				info.routines.Pop();
				continue;
			}
			if (top.Current is IEnumerator)
			{
				info.routines.Push((IEnumerator)top.Current);
				continue;
			}
			if (top.Current is WaitForSeconds)
				info.waitUntil = Time.time + ((WaitForSeconds)top.Current).seconds;
			else if (top.Current is int || top.Current is float)
				info.waitUntil = Time.time + System.Convert.ToSingle(top.Current);
			if (!toEnd)
				return;
		}
		info.isFinished = true;
	}
}
