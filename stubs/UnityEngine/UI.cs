// Stand-in for Unity's uGUI (UnityEngine.UI, .EventSystems, .Events): the components hold
// their values; nothing is drawn; a UnityEvent calls its listeners when invoked.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent<T0, T1>
    {
        List<Action<T0, T1>> listeners = new List<Action<T0, T1>>();
        public void AddListener(Action<T0, T1> a) { listeners.Add(a); }
        public void Invoke(T0 v, T1 w) { foreach (Action<T0, T1> a in listeners.ToArray()) a(v, w); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        static EventSystem system;
        /// <summary>
        /// Unlike Unity, where current is null when no event system exists, this stub creates one
        /// on first access and keeps it.
        /// </summary>
        public static EventSystem current { get { if (!system) system = new GameObject("EventSystem").AddComponent<EventSystem>(); return system; } }
        public GameObject currentSelectedGameObject { get; private set; }
        // No pointer is over a uGUI element: clicks go to the scene.
        public bool IsPointerOverGameObject() { return false; }
        /// <summary>
        /// The event data is ignored and no select or deselect events are sent, unlike Unity.
        /// </summary>
        public void SetSelectedGameObject(GameObject go, BaseEventData data) { currentSelectedGameObject = go; }
    }
    public class BaseEventData { }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }
    public class Text : Graphic
    {
        public string text = "";
    }
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }
    public class RawImage : Graphic
    {
        public Texture texture;
    }
    public class Selectable : MonoBehaviour
    {
        public void Select() { EventSystems.EventSystem.current.SetSelectedGameObject(gameObject, null); }
    }
    public class Button : Selectable
    {
    }
    public class Toggle : Selectable
    {
        public bool isOn;
    }
    public class Slider : Selectable
    {
        public float value;
    }
    public class Scrollbar : Selectable
    {
        public float value;
    }
    public class ScrollRect : MonoBehaviour
    {
        public Vector2 velocity;
        public Scrollbar verticalScrollbar;
    }
    public class InputField : Selectable
    {
        public string text = "";
        public bool isFocused { get { return EventSystems.EventSystem.current.currentSelectedGameObject == gameObject; } }
        public void ActivateInputField() { Select(); }
    }
}

namespace UnityEngine
{
    public enum TouchScreenKeyboardType { Default, NumberPad, EmailAddress }

    // No on-screen keyboard here: Open gives one that is already done with the text it was given.
    public class TouchScreenKeyboard
    {
        public string text;
        public bool done = true;
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert, string placeholder)
        {
            return new TouchScreenKeyboard { text = text };
        }
    }

    public class Canvas : Behaviour
    {
        /// <summary>
        /// Empty in this stub, while Unity updates the layout of all canvases.
        /// </summary>
        public static void ForceUpdateCanvases() { }
    }
}
