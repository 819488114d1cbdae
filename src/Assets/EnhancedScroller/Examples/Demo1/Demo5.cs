using UnityEngine;
using System.Collections.Generic;
using EnhancedUI;
using UnityEngine.UI;

public class Demo5 : DemoBase
{
	#region Public Properties
	/// <summary>
	/// Reference to the scroller
	/// </summary>
	public EnhancedScroller scroller;

	/// <summary>
	/// Text that shows feedback about the selected item
	/// </summary>
	public Text feedbackText;
	#endregion

	void Start ()
	{
		// this tells the scroller that we want to receive the item
		// selected messages. When the item is selected the scroller will
		// call the function "ItemSelected"
		scroller.itemSelected = ItemSelected;

		// load the data list
		LoadData();
	}

	/// <summary>
	/// Loads mock data
	/// </summary>
	private void LoadData ()
	{
		List<object> data = new List<object>();
		List<float> sizes = new List<float>();

		// in this example we are creating item header, footer and row objects
		// we will represent each of these header/row/footer conditions with the same data type
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Weapons,
				name = "Blaster",
				attack = 20f,
				weight = 40f,
				cost = 456.00f
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Weapons,
				name = "Photon Cannon",
				attack = 40f,
				weight = 120.20f,
				cost = 921.00f
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Weapons,
				name = "Antimatter Bomb",
				attack = 300f,
				weight = 454.10f,
				cost = 231.00f
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Weapons,
				name = "Lasers",
				attack = 10f,
				weight = 10f,
				cost = 210.00f
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Weapons,
				name = "XRay Beam",
				attack = 67f,
				weight = 22f,
				cost = 789.00f
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Weapons,
				name = "Torpedo",
				attack = 12f,
				weight = 2f,
				cost = 9.00f
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Weapons,
				name = "Swivel Cannon",
				attack = 33f,
				weight = 87f,
				cost = 104.00f
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Equipment,
				name = "Shields",
				attack = 0f,
				weight = 50f,
				cost = 24.00f
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Equipment,
				name = "Armor Plating",
				attack = 0f,
				weight = 300f,
				cost = 234.00f
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Equipment,
				name = "Decoy",
				attack = 0f,
				weight = 234f,
				cost = 863.00f
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Equipment,
				name = "Cloaking Device",
				attack = 0f,
				weight = 500f,
				cost = 1023.00f
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Crew,
				name = "Malcolm Reynolds",
				role = "Captain"
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Crew,
				name = "Zoe Washburne",
				role = "Number 1"
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Crew,
				name = "Hoban Washburne",
				role = "Pilot"
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Crew,
				name = "Inara Serra",
				role = "Companion"
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Crew,
				name = "Jayne Cobb",
				role = "Muscle"
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Crew,
				name = "Kaylee Frye",
				role = "Mechanic"
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Crew,
				name = "Simon Tam",
				role = "Doctor"
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Crew,
				name = "River Tam",
				role = "Psychic"
			}
		);
		
		data.Add(new Demo5Data()
			{
				itemType = Demo5Data.ItemType.Row,
				group = Demo5Data.Group.Crew,
				name = "Derrial Book",
				role = "Shepherd"
			}
		);

		Demo5Data.Group currentGroup = Demo5Data.Group.Unknown, previousGroup = Demo5Data.Group.Unknown;

		// we need to add headers and footers to the data
		for (int i = 0; i < data.Count; i++)
		{
			// if its the first row it automatically needs to be a header
			// of if this is a different group than we had been in before
			// we need to insert a header row.
			if(i == 0 || (i > 0 && (data[i] as Demo5Data).group != (data[i - 1] as Demo5Data).group))
			{
				currentGroup = (data[i] as Demo5Data).group;

				// only add a footer if its not the first row
				if(i > 0)
				{
					// here we add a footer row at the index of this row
					data.Insert(i,
					            new Demo5Data()
								{
									itemType = Demo5Data.ItemType.GroupFooter,
									group = previousGroup
								}
					);

					// add an extra index cause we added another row before the row
					// we are on
					i++;
				}

				// here we add a header row at the index of this row
				data.Insert(i,
				            new Demo5Data()
							{
								itemType = Demo5Data.ItemType.GroupHeader,
								group = currentGroup
							}
				);

				previousGroup = currentGroup;

				// add an extra index cause we added another row before the row
				// we are on
				i++;
			}
		}

		// we need to catch the last group and add a footer at the end of the list
		if(data.Count > 0)
		{
			data.Add(new Demo5Data()
					{
						itemType = Demo5Data.ItemType.GroupFooter,
						group = previousGroup
					}
			);
		}

		// now we need to go through the list and establish the size each row
		// for the scroller
		for (int i = 0; i < data.Count; i++)
		{
			switch((data[i] as Demo5Data).itemType)
			{
			case Demo5Data.ItemType.GroupHeader:
				sizes.Add(60.00f);	// height for header row
				break;

			case Demo5Data.ItemType.GroupFooter:
				sizes.Add(40.00f);	// height for footer row
				break;

			case Demo5Data.ItemType.Row:
				sizes.Add(50.00f);	// height for data row
				break;
			}
		}

		// tell the scroller to reload now that we have the data
		scroller.Reload(data, sizes, 0f);
	}

	/// <summary>
	/// Called when an item is selected
	/// </summary>
	/// <param name="listItemBase">List item base.</param>
	private void ItemSelected(ListItemBase listItemBase)
	{
		Demo5ListItem listItem = listItemBase as Demo5ListItem;

		switch(listItem.data.itemType)
		{
		case Demo5Data.ItemType.GroupHeader:
			feedbackText.text = listItem.data.itemType.ToString() + " Selected " + "\n"
				+ "Item GameObject: " + listItem.gameObject.name + "\n"
					+ "Item Index: " + listItem.ItemIndex.ToString() + "\n"
					+ "Data Index: " + listItem.DataIndex.ToString() + "\n"
					+ "Group: " + listItem.data.group.ToString();
			break;
			
		case Demo5Data.ItemType.GroupFooter:
			feedbackText.text = listItem.data.itemType.ToString() + " Selected " + "\n"
				+ "Item GameObject: " + listItem.gameObject.name + "\n"
					+ "Item Index: " + listItem.ItemIndex.ToString() + "\n"
					+ "Data Index: " + listItem.DataIndex.ToString() + "\n"
					+ "Group: " + listItem.data.group.ToString();
			break;
			
		case Demo5Data.ItemType.Row:
			feedbackText.text = listItem.data.itemType.ToString() + " Selected " + "\n"
				+ "Item GameObject: " + listItem.gameObject.name + "\n"
					+ "Item Index: " + listItem.ItemIndex.ToString() + "\n"
					+ "Data Index: " + listItem.DataIndex.ToString() + "\n"
					+ "Name: " + listItem.data.name + 
					(listItem.data.group != Demo5Data.Group.Crew ? "\n" + "Cost: " + listItem.data.cost.ToString() : string.Empty) + 
					(listItem.data.group != Demo5Data.Group.Crew ? "\n" + "Weight: " + listItem.data.weight.ToString() : string.Empty) + 
					(listItem.data.group == Demo5Data.Group.Weapons ? "\n" + "Attack: " + listItem.data.attack.ToString() : string.Empty) + 
					(listItem.data.group == Demo5Data.Group.Crew ? "\n" + "Role: " + listItem.data.role : string.Empty) + "\n"+ "Group: " + listItem.data.group.ToString();
			break;
		}
	}
}
