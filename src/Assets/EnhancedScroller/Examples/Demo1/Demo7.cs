using EnhancedUI;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Demo7 : DemoBase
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

	/// <summary>
	/// Image that gets updated when a row is selected
	/// </summary>
	public Image selectedImage;
	#endregion

	#region Private Properties
	/// <summary>
	/// Our list of data
	/// </summary>
	private List<object> _list;
	#endregion

	void Start()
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
	private void LoadData()
	{
		_list = new List<object>();

		// just create a simple number list with some minor sprite paths
		for (int i = 0; i <= 12; i++)
		{
			_list.Add(new Demo7Data()
				{
					rowNumber = i,
					SpritePath = string.Format("Sprites/{0}", i)
				}
			);
		}

		// tell the scroller to reload now that we have the data
		scroller.Reload(_list, 150f, 0f);
	}

	/// <summary>
	/// Called when the entire cell view is selected
	/// </summary>
	/// <param name="listItemBase">List item base.</param>
	private void ItemSelected(ListItemBase listItemBase)
	{
		Demo7ListItem listItem = listItemBase as Demo7ListItem;

		// we need to mark each item
		foreach(Demo7Data data in _list)
		{
			data.Selected = (listItem.data == data);
		}

		selectedImage.gameObject.SetActive(true);
		selectedImage.sprite = listItem.data.Sprite;

		feedbackText.text = "Entire Item Selected " + "\n"
			+ "Item GameObject: " + listItem.gameObject.name + "\n"
				+ "Item Index: " + listItem.ItemIndex.ToString() + "\n"
				+ "Data Index: " + listItem.DataIndex.ToString() + "\n"
				+ "Image: " + listItem.data.SpritePath;
	}
}
