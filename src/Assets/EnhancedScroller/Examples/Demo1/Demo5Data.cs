using UnityEngine;

public class Demo5Data
{
	// this enum represents the three different types of items we could have
	public enum ItemType
	{
		GroupHeader = 0,
		GroupFooter = 1,
		Row = 2
	}
	
	// this enum represents the different types of groups we could have
	public enum Group
	{
		Weapons = 0,
		Equipment = 1,
		Crew = 2,
		Unknown = 3
	}

	public ItemType itemType;
	public string name;
	public float cost;
	public float weight;
	public float attack;
	public string role;
	public Group group;
}
