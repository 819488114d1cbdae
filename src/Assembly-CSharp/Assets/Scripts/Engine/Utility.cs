/*
 * Shared helpers for the game's immediate-mode GUI and data handling. They cover a positioned text
 * label, list shuffling, a component getter that adds the component if it is missing, and
 * touch-keyboard text fields. There are also memory release, an m:ss time format, a frame pacing
 * coroutine, and a mutable int wrapper. The text fields share one static keyboard and field id, so
 * only one field can be edited at a time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class Label
{
	public string Text {get;set;}

	public float Top {get;set;}
	public float Left {get;set;}
	public float Width {get;set;}
	public float Height {get;set;}
	
	public TextAnchor Anchor {get;set;}

	public void Show()
	{
		Rect rectBase = new Rect(Left, Top, Width, Height);
		
		TextAnchor ta = GUI.skin.label.alignment;
		
		GUILayout.BeginArea(rectBase);
			// The skin's shared label alignment is changed for this draw and restored after the
			// area closes.
			GUI.skin.label.alignment = Anchor;
			GUILayout.BeginVertical();
				GUILayout.Label(Text);	
			GUILayout.EndVertical();
		GUILayout.EndArea();

		GUI.skin.label.alignment = ta;
	}
}

public static class Utility
{
	private const float minFramesPerSecond = 15f;

	private const float secondsPerFrame = 1f / minFramesPerSecond;
	private static TouchScreenKeyboard kb;
	private static int currentTouchInputField = -1;
	
	/// <summary>
	/// Shuffles the caller's list in place by moving randomly chosen items into a new list and
	/// appending them back. Range(0, Count) excludes Count, so every index can be picked. An empty
	/// list stays empty.
	/// </summary>
	public static void ShuffleList<T>(List<T> list)
	{
		List<T> newList = new List<T>();
		int pos = 0;
		
		while (list.Count > 0)
		{
			pos = UnityEngine.Random.Range(0, list.Count);
			
			newList.Add(list[pos]);
			list.RemoveAt(pos);
		}
		
		for (int i = 0; i < newList.Count; ++i)
		{
			list.Add(newList[i]);
		}
	}
	
	/// <summary>
	/// Returns the existing component of type T, or adds one to the same GameObject when none is
	/// present.
	/// </summary>
	public static T GetOrAddComponent<T>(this Component child) where T : Component 
	{
        T result = child.GetComponent<T>();
        if (result == null) 
        {
            result = child.gameObject.AddComponent<T>();
        }
        return result;
    }
	
	public static string InputField(int fieldID, string text, int maxLength, TouchScreenKeyboardType keyboardType, bool secure, bool autocorrect, params GUILayoutOption[] options) 
	{
		GUIStyle style = new GUIStyle("textfield");
		
		string buttonText;
		
		if(secure)
		{
			buttonText = string.Empty;
			
			// Secure fields show one asterisk per character instead of the text itself.
			for(int i = 0; i < text.Length; i ++)
			{
				buttonText += "*";
			}
		}
		else
		{
			buttonText = text;
		}
		
		
		
		if (GUILayout.Button(buttonText, style, options)) 
		{
			// Tapping the field opens the touch keyboard and records fieldID, so only the matching
			// field picks up the keyboard text below.
			kb = TouchScreenKeyboard.Open(text, keyboardType, autocorrect, false, secure,false, string.Empty);
			currentTouchInputField = fieldID;
		}
		
		if (kb != null && currentTouchInputField == fieldID) 
		{
			// A maxLength of 0 means no limit. A longer value is cut, for example a limit of 4
			// turns "abcdef" into "abcd".
			if (maxLength == 0 || kb.text.Length <= maxLength) 
			{
				text = kb.text;
			} 
			else 
			{
				text = kb.text.Substring(0, maxLength);
			}
			
			// When the keyboard reports done, the shared state is cleared, so the next tap on any
			// field opens a new keyboard.
			if (kb.done) 
			{
				kb = null;
				currentTouchInputField = -1;
			}
		}
		
		return text;
	}
	
	public static string PWField(int fieldID, string text, int maxLength, params GUILayoutOption[] options) 
	{
		return InputField(fieldID, text, maxLength, TouchScreenKeyboardType.Default, true, false, options);
	}
	
	public static string EMailField(int fieldID, string text, int maxLength, params GUILayoutOption[] options) 
	{
		return InputField(fieldID, text, maxLength, TouchScreenKeyboardType.EmailAddress, false, false, options);
	}
	
	public static string NameField(int fieldID, string text, int maxLength, params GUILayoutOption[] options) 
	{
		return InputField(fieldID, text, maxLength, TouchScreenKeyboardType.Default, false, false, options);
	}
	
	public static string NumberField(int fieldID, string text, int maxLength, params GUILayoutOption[] options) 
	{
		return InputField(fieldID, text, maxLength, TouchScreenKeyboardType.NumberPad, false, false, options);
	}
	
	public static void FreeMemory()
	{
		Resources.UnloadUnusedAssets();
		GC.Collect();
	}
	
	public static string SecondsToString(int seconds)
	{
		// Negative input is treated as zero, giving "0:00".
		if(seconds <= 0)
			seconds = 0;
		
		string result = string.Empty;
		
		int calc = seconds;
		
		if(calc >= 60)
		{
			// Whole minutes come first and calc keeps the leftover seconds. For example, 125 gives
			// "2:" with 5 left, which becomes "2:05". 600 gives "10:00".
			result = string.Empty + calc / 60 + ":";
			
			calc = calc - (calc/60 * 60);
		}
		else result = "0:";
		
		
		if(calc >= 10)
		{
			result += "" + calc;
		}
		else result = result + "0" + calc;
		
		return result;
	}
	
	private static float lastFrameTime;
	
	public static IEnumerator TargetFrameRate()
	{
		float secondsSinceFrame = Time.realtimeSinceStartup - lastFrameTime;
		
		// Yields one frame only if at least 1/15 second of real time has passed since the last
		// recorded yield. Otherwise the coroutine ends without yielding.
		if(secondsSinceFrame >= secondsPerFrame)
		{
			lastFrameTime = Time.realtimeSinceStartup;
			yield return null;
		}
	}
}

/// <summary>
/// A mutable int holder that can be shared by reference and used wherever an int is expected,
/// through the implicit conversion.
/// </summary>
public class IntData
{
	public int value = 0;
	
	public static implicit operator int(IntData d)
	{
		return d.value;
	}
}
