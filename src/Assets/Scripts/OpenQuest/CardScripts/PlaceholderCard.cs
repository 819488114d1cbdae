/*
 * Card script whose Init leaves the parent card's fields untouched.
 */
using UnityEngine;

public class PlaceholderCard : SpecificCard
{
	public PlaceholderCard() : base()
	{
	}

	public override void Init ()
	{
	}
}
