/*
 * Holds one row's number; Demo6 fills 0 to 999, and Demo6ListItem shows it.
 */
using UnityEngine;

public class Demo6Data
{
	public int rowNumber;
}
