/*
 * Declares an empty model type with only a parameterless constructor.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class Player
	{
		public Player ()
		{
		}
	}
}
