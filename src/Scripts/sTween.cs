/*
 * Drives a property of a GameObject from its value at start toward a target with a component on
 * that object. Each static starter goes through Begin, which adds the component and drops older
 * ones of the same kind. Update then moves curTime forward each frame, or the static Simulate does
 * it by hand. Current reads the property once the delay ends. Apply writes each interpolated
 * value, and the component destroys itself and sends any callback when its time runs out.
 */
using UnityEngine;

// A tween on one GameObject: it moves, rotates, scales, fades or turns the volume of its
// object from where it is to where it is told, over a time after a delay; it removes itself
// when done. The static methods start one; IsMoving tells whether any runs. A tween of no
// object does nothing.
public class sTween : MonoBehaviour
{
	public enum EasingType { linear, easeOutQuad }

	private enum Kind { move, rotate, scale, fade, audio }

	public float curTime;
	private Kind kind;
	private float time;
	private float delay;
	private EasingType easing;
	private Vector3 from;
	private Vector3 to;
	private bool relative;
	private bool started;
	private GameObject callbackTarget;
	private string callback;
	private object callbackParam;

	/// <summary>
	/// Returns the new component, or null for a null object, so callers that set more fields must
	/// check it.
	/// </summary>
	private static sTween Begin(GameObject obj, Kind kind, float time, float delay, Vector3 to, bool relative, EasingType easing)
	{
		if (obj == null)
		{
			return null;
		}
		// Only one tween of a kind runs on an object: a new move replaces a running move, but a
		// move and a fade run side by side.
		foreach (sTween old in obj.GetComponents<sTween>())
			if (old.kind == kind)
				Destroy(old);
		sTween t = obj.AddComponent<sTween>();
		t.kind = kind;
		t.time = time;
		t.delay = delay;
		t.to = to;
		t.relative = relative;
		t.easing = easing;
		// A negative curTime counts down the delay; the tween starts once it reaches zero.
		t.curTime = -delay;
		// With no time and no delay the target is applied at once, in this same call.
		if (time <= 0 && delay <= 0)
			t.Simulate(0);
		return t;
	}

	public static void moveTo(GameObject obj, float time, float delay, Vector3 position)
	{
		Begin(obj, Kind.move, time, delay, position, false, EasingType.easeOutQuad);
	}

	public static void moveTo(GameObject obj, float time, float delay, float x, float y, float z, EasingType easing = EasingType.easeOutQuad)
	{
		Begin(obj, Kind.move, time, delay, new Vector3(x, y, z), false, easing);
	}

	public static void moveBy(GameObject obj, float time, float delay, float x, float y, float z)
	{
		Begin(obj, Kind.move, time, delay, new Vector3(x, y, z), true, EasingType.easeOutQuad);
	}

	public static void rotateTo(GameObject obj, float time, float delay, Vector3 angles)
	{
		Begin(obj, Kind.rotate, time, delay, angles, false, EasingType.easeOutQuad);
	}

	public static void rotateTo(GameObject obj, float time, float delay, float x, float y, float z, EasingType easing = EasingType.easeOutQuad)
	{
		Begin(obj, Kind.rotate, time, delay, new Vector3(x, y, z), false, easing);
	}

	// By a number of whole turns around each axis.
	public static void rotateBy(GameObject obj, float time, float delay, float x, float y, float z, EasingType easing = EasingType.easeOutQuad)
	{
		Begin(obj, Kind.rotate, time, delay, new Vector3(x, y, z) * 360, true, easing);
	}

	public static void scaleTo(GameObject obj, float time, float delay, Vector3 scale)
	{
		Begin(obj, Kind.scale, time, delay, scale, false, EasingType.easeOutQuad);
	}

	public static void scaleTo(GameObject obj, float time, float delay, float x, float y, float z, EasingType easing = EasingType.easeOutQuad)
	{
		Begin(obj, Kind.scale, time, delay, new Vector3(x, y, z), false, easing);
	}

	public static void fadeTo(GameObject obj, float time, float delay, float alpha)
	{
		Begin(obj, Kind.fade, time, delay, new Vector3(alpha, 0, 0), false, EasingType.linear);
	}

	// When done, the callback message goes to the callback target, or to the object itself.
	public static void fadeTo(GameObject obj, float time, float delay, float alpha, GameObject callbackTarget, string callback, object callbackParam)
	{
		sTween t = Begin(obj, Kind.fade, time, delay, new Vector3(alpha, 0, 0), false, EasingType.linear);
		if (t == null)
		{
			return;
		}
		t.callbackTarget = callbackTarget;
		t.callback = callback;
		t.callbackParam = callbackParam;
		// The Simulate in Begin ran before the callback was set; running it again applies the end
		// value again and now sends the message.
		if (time <= 0 && delay <= 0)
			t.Simulate(0);
	}

	public static void audioTo(GameObject obj, float time, float delay, float volume, GameObject callbackTarget)
	{
		Begin(obj, Kind.audio, time, delay, new Vector3(volume, 0, 0), false, EasingType.linear);
	}

	public static void stop(GameObject obj)
	{
		if (obj == null)
		{
			return;
		}
		foreach (sTween t in obj.GetComponents<sTween>())
			Destroy(t);
	}

	// A hidden object's tweens do not run (its components do not update), so none waits for them.
	public static bool IsMoving(GameObject obj)
	{
		return obj != null && obj.activeInHierarchy && obj.GetComponents<sTween>().Length > 0;
	}

	// Runs the object's tweens forward by the given time, as frames would.
	public static void Simulate(GameObject obj, float seconds)
	{
		if (obj == null)
		{
			return;
		}
		foreach (sTween t in obj.GetComponents<sTween>())
			t.Simulate(seconds);
	}

	void Update()
	{
		Simulate(Time.deltaTime);
	}

	private void Simulate(float seconds)
	{
		curTime += seconds;
		// The start value is read when the delay ends, not when the tween is made, so changes made
		// during the delay are the base.
		if (!started && curTime >= 0)
		{
			started = true;
			from = Current();
		}
		if (curTime < 0)
			return;
		// A time of zero or less jumps straight to the end value.
		float t = time <= 0 ? 1 : Mathf.Clamp01(curTime / time);
		// easeOutQuad: with time 2 and curTime 1, t is 0.5 and becomes 0.5 * 1.5 = 0.75, so three
		// quarters of the way.
		if (easing == EasingType.easeOutQuad)
			t = t * (2 - t);
		// For moveBy and rotateBy the target is an offset from the start value; rotateBy(1, 0, 0)
		// ends 360 degrees past it on x.
		Vector3 end = relative ? from + to : to;
		Apply(from + (end - from) * t);
		// The end value is applied before this check, so a finished tween always lands exactly on
		// its target.
		if (curTime >= time)
		{
			Destroy(this);
			if (callback != null)
				(callbackTarget != null ? callbackTarget : gameObject).SendMessage(callback, callbackParam, SendMessageOptions.DontRequireReceiver);
		}
	}

	private Vector3 Current()
	{
		switch (kind)
		{
			case Kind.move: return transform.localPosition;
			case Kind.rotate: return transform.localEulerAngles;
			case Kind.scale: return transform.localScale;
			// Without a Renderer or AudioSource the start value is 1, and Apply then writes
			// nothing.
			case Kind.fade: Renderer r = GetComponent<Renderer>(); return new Vector3(r != null ? r.material.color.a : 1, 0, 0);
			default: AudioSource a = GetComponent<AudioSource>(); return new Vector3(a != null ? a.volume : 1, 0, 0);
		}
	}

	private void Apply(Vector3 v)
	{
		switch (kind)
		{
			case Kind.move: transform.localPosition = v; break;
			// The Euler angles are interpolated one number at a time, not by the shortest turn.
			case Kind.rotate: transform.localEulerAngles = v; break;
			case Kind.scale: transform.localScale = v; break;
			case Kind.fade:
				Renderer r = GetComponent<Renderer>();
				if (r != null) { Color c = r.material.color; c.a = v.x; r.material.color = c; }
				break;
			default:
				AudioSource a = GetComponent<AudioSource>();
				if (a != null) a.volume = v.x;
				break;
		}
	}
}
