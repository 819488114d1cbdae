/*
 * On first pInstance access, creates a hidden, unsaved GameObject carrying this component, and
 * later calls return that same instance.
 */
using UnityEngine;

namespace I2.Loc
{
	public class CoroutineManager : MonoBehaviour
	{
		public static CoroutineManager pInstance
		{ 
			get
			{
				if (mInstance==null)
				{
					GameObject go = new GameObject("GoogleTranslation");
					go.hideFlags |= HideFlags.HideAndDontSave;
					mInstance = go.AddComponent<CoroutineManager>();
				}
				return mInstance;
			}
		}
		private static CoroutineManager mInstance;
	}
}
