/*
 * Stores a target and method name; Execute sends that message with Sender only in play mode while
 * Target exists, ignoring missing receivers.
 */
using System;
using UnityEngine;


namespace I2.Loc
{
	[Serializable]
	public class EventCallback
	{
		public MonoBehaviour Target;
		public string MethodName = string.Empty;
		
		public void Execute( UnityEngine.Object Sender=null ) 
		{
			if (Target && Application.isPlaying)
				Target.SendMessage( MethodName, Sender, SendMessageOptions.DontRequireReceiver );
		}
		
	}
}
