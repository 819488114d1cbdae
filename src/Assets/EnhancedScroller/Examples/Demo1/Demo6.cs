using UnityEngine;
using System.Collections.Generic;
using EnhancedUI;
using UnityEngine.UI;

public class Demo6 : DemoBase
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

	void Start()
	{
		// this tells the scroller that we want to receive the item
		// selected messages. When the item is selected the scroller will
		// call the function "ItemSelected"
		scroller.itemSelected = ItemSelected;

		// register the optional subitem selected messages. like above
		// accepts the item then the sub-item components arg type can follow.
		scroller.itemSelectedInt = ItemSelectedInt;
		scroller.itemSelectedFloat = ItemSelectedFloat;
		scroller.itemSelectedString = ItemSelectedString;

		// load the data list
		LoadData();
	}

	/// <summary>
	/// Loads mock data
	/// </summary>
	private void LoadData()
	{
		List<object> data = new List<object>();

		for (int i = 0; i < 1000; i++)
		{
			data.Add(new Demo6Data()
				{
					rowNumber = i
				}
			);
		}

		// tell the scroller to reload now that we have the data
		scroller.Reload(data, 80f, 0f);
	}

	/// <summary>
	/// Called when the entire cell view is selected
	/// </summary>
	/// <param name="listItemBase">List item base.</param>
	private void ItemSelected(ListItemBase listItemBase)
	{
		Demo6ListItem listItem = listItemBase as Demo6ListItem;

		feedbackText.text = "Entire Item Selected " + "\n"
			+ "Item GameObject: " + listItem.gameObject.name + "\n"
					+ "Item Index: " + listItem.ItemIndex.ToString() + "\n"
					+ "Data Index: " + listItem.DataIndex.ToString();
	}

	/// <summary>
	/// Called when the int sub-item is selected.
	/// </summary>
	/// <param name="listItemBase">List item base.</param>
	/// <param name="arg">Argument.</param>
	private void ItemSelectedInt(ListItemBase listItemBase, int arg)
	{
		Demo6ListItem listItem = listItemBase as Demo6ListItem;
		
		feedbackText.text = "Int Sub-Item Selected " + "\n"
			+ "Item GameObject: " + listItem.gameObject.name + "\n"
				+ "Item Index: " + listItem.ItemIndex.ToString() + "\n"
				+ "Data Index: " + listItem.DataIndex.ToString() + "\n"
				+ "Int Arg: " + arg.ToString();
	}

	/// <summary>
	/// Called when the float sub-item is selected.
	/// </summary>
	/// <param name="listItemBase">List item base.</param>
	/// <param name="arg">Argument.</param>
	private void ItemSelectedFloat(ListItemBase listItemBase, float arg)
	{
		Demo6ListItem listItem = listItemBase as Demo6ListItem;
		
		feedbackText.text = "Float Sub-Item Selected " + "\n"
			+ "Item GameObject: " + listItem.gameObject.name + "\n"
				+ "Item Index: " + listItem.ItemIndex.ToString() + "\n"
				+ "Data Index: " + listItem.DataIndex.ToString() + "\n"
				+ "Float Arg: " + arg.ToString();
	}
	
	/// <summary>
	/// Called when the string sub-item is selected.
	/// </summary>
	/// <param name="listItemBase">List item base.</param>
	/// <param name="str">String.</param>
	private void ItemSelectedString(ListItemBase listItemBase, string str)
	{
		Demo6ListItem listItem = listItemBase as Demo6ListItem;
		
		feedbackText.text = "String Sub-Item Selected " + "\n"
			+ "Item GameObject: " + listItem.gameObject.name + "\n"
				+ "Item Index: " + listItem.ItemIndex.ToString() + "\n"
				+ "Data Index: " + listItem.DataIndex.ToString() + "\n"
				+ "String Arg: " + str.ToString();
	}
}
