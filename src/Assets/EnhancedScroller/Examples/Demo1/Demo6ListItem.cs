using EnhancedUI;
using UnityEngine;
using UnityEngine.UI;

public class Demo6ListItem : ListItemBase
{
	#region Inspector
	/// <summary>
	/// Represents the rowNumber text
	/// </summary>
	public Text rowNumberText;
	#endregion

	#region Public Properties
	/// <summary>
	/// The data for this list item.
	/// </summary>
	public Demo6Data data { get; private set; }
	#endregion

	/// <summary>
	/// This function is called by the scroller so that we can update the view
	/// </summary>
	/// <param name="objectData">Object data.</param>
	public override void SetData(object objectData)
	{
		base.SetData(objectData);
		data = objectData as Demo6Data;

		// update the text to reflect the data
		rowNumberText.text = data.rowNumber.ToString();
	}
}
