// Stand-in for NGUI (Tasharen's UI kit): the members UIDragCard and MeltdownPack use. There are
// no widgets and no clipped panels here, so bounds are points and nothing needs constraining.
using System;
using UnityEngine;

public static class NGUITools
{
    public static bool GetActive(GameObject go) { return go && go.activeInHierarchy; }

    // Corners of the camera's view at the given distance: bottom-left, top-left, top-right, bottom-right.
    public static Vector3[] GetWorldCorners(Camera cam, float depth)
    {
        float h = cam.orthographic ? cam.orthographicSize : depth * (float)Math.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad);
        float w = h * Screen.width / Screen.height;
        Transform t = cam.transform;
        Vector3 c = t.position + t.forward * depth;
        return new Vector3[]
        {
            c + t.rotation * new Vector3(-w, -h, 0),
            c + t.rotation * new Vector3(-w, h, 0),
            c + t.rotation * new Vector3(w, h, 0),
            c + t.rotation * new Vector3(w, -h, 0),
        };
    }
}

public static class NGUIMath
{
    // Exponential decay at `strength` per second; the velocity is per 1/60 s frame. Returns the
    // distance travelled during deltaTime and slows the velocity down.
    public static Vector3 SpringDampen(ref Vector3 velocity, float strength, float deltaTime)
    {
        if (deltaTime > 1f) deltaTime = 1f;
        if (strength <= 0f) return velocity * (deltaTime * 60f);
        float factor = (float)Math.Exp(-strength * deltaTime);
        Vector3 travelled = velocity * (60f * (1f - factor) / strength);
        velocity = velocity * factor;
        return travelled;
    }

    // No widgets: the bounds are the content's position, seen from relativeTo.
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        return new Bounds(relativeTo.InverseTransformPoint(content.position), Vector3.zero);
    }
}

public class UIDrawCall
{
    public enum Clipping { None }
}

public class UIPanel : MonoBehaviour
{
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
    public Transform cachedTransform { get { return transform; } }

    // The panel the transform lies in: the nearest one on it or above it.
    public static UIPanel Find(Transform trans, bool createIfMissing)
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            UIPanel p = t.GetComponent<UIPanel>();
            if (p != null) return p;
        }
        return createIfMissing && trans != null ? trans.gameObject.AddComponent<UIPanel>() : null;
    }

    // Without a clipping region there is nothing to keep the target inside: it is not moved.
    public bool ConstrainTargetToBounds(Transform target, ref Bounds targetBounds, bool immediate) { return false; }
}

public class SpringPosition : MonoBehaviour
{
}

public static class RealTime
{
    public static float deltaTime { get { return Time.deltaTime; } }
}

public class UICamera : MonoBehaviour
{
    public enum ClickNotification { None, BasedOnDelta }

    public class MouseOrTouch
    {
        public Vector2 pos;
        public ClickNotification clickNotification = ClickNotification.None;
    }

    public static MouseOrTouch currentTouch = new MouseOrTouch();
    public static RaycastHit lastHit;
    public static Camera currentCamera { get { return Camera.main; } }
}
