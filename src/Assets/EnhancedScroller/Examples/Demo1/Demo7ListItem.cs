using EnhancedUI;
using UnityEngine;
using UnityEngine.UI;


public class Demo7ListItem : ListItemBase
{
	#region Inspector
	/// <summary>
	/// The image that shows the row's sprite
	/// </summary>
	public Image foregroundImage;

	/// <summary>
	/// The background image whose color shows the selected state
	/// </summary>
	public Image backgroundImage;

	/// <summary>
	/// The color for a selected state
	/// </summary>
	public Color selectedColor;

	/// <summary>
	/// The color for the unselected state
	/// </summary>
	public Color unSelectedColor;
	#endregion

	#region Public Properties
	/// <summary>
	/// The data for this cell view.
	/// </summary>
	public Demo7Data data { get; private set; }
	#endregion
	/// <summary>
	/// This function is called by the scroller so that we can update the view
	/// </summary>
	/// <param name="objectData">Object data.</param>
	public override void SetData(object objectData)
	{
		base.SetData(objectData);

		data = objectData as Demo7Data;

		// set the delegate so we can receive messages from the Demo7Data
		// when its Selected property is changed
		data.selectedChanged = SelectedChanged;

		// this is the sprite for the cell view
		foregroundImage.sprite = data.Sprite;

		// call the change function here to test if this cell view is selected
		// or not
		SelectedChanged(data.Selected);
	}

	/// <summary>
	/// Called by the delegate from Demo7Data when its Selected
	/// property has changed.
	/// </summary>
	/// <param name="selected">If set to <c>true</c> true.</param>
	private void SelectedChanged(bool selected)
	{
		// set the color of the cell view based on its current state
		backgroundImage.color = data.Selected ? selectedColor : unSelectedColor;
	}
}
