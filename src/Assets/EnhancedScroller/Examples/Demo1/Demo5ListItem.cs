using UnityEngine;
using UnityEngine.UI;
using EnhancedUI;

public class Demo5ListItem : ListItemBase
{
	#region Private Properties
	private Image _rowBackgroundImage;
	#endregion

	#region Inspector
	/// <summary>
	/// The view that represents a header
	/// </summary>
	public GameObject groupHeaderObject;

	/// <summary>
	/// The view that represents a footer
	/// </summary>
	public GameObject groupFooterObject;

	/// <summary>
	/// The view that represents a row
	/// </summary>
	public GameObject rowObject;

	/// <summary>
	/// The row name, cost, weight, attack or role text.
	/// </summary>
	public Text nameText, costText, weightText, attackText, roleText;

	/// <summary>
	/// The group name text.
	/// </summary>
	public Text groupNameText;
	
	/// <summary>
	/// The group footer text.
	/// </summary>
	public Text groupFooterText;

	/// <summary>
	/// The colors representing the different groups.
	/// </summary>
	public Color[] rowGroupColors;
	#endregion

	#region Public Properties
	/// <summary>
	/// The data for this cell view.
	/// </summary>
	public Demo5Data data { get; private set; }
	#endregion
	
	void Awake ()
	{
		// grab the image that is the background so we can set the color
		_rowBackgroundImage = rowObject.GetComponent<Image>();
	}

	/// <summary>
	/// This function is called by the scroller so that we can update the view
	/// </summary>
	/// <param name="objectData">Object data.</param>
	public override void SetData(object objectData)
	{
		base.SetData(objectData);

		data = objectData as Demo5Data;

		groupHeaderObject.SetActive(data.itemType == Demo5Data.ItemType.GroupHeader);
		groupFooterObject.SetActive(data.itemType == Demo5Data.ItemType.GroupFooter);
		rowObject.SetActive(data.itemType == Demo5Data.ItemType.Row);

		// update the text to reflect the data
		switch(data.itemType)
		{
		case Demo5Data.ItemType.GroupHeader:
			groupNameText.text = data.group.ToString(); 
			break;

		case Demo5Data.ItemType.GroupFooter:
			groupFooterText.text = data.group.ToString();
			break;

		case Demo5Data.ItemType.Row:
			nameText.text = data.name;

			// the group determines what the rest of the teext should look like
			if(data.group != Demo5Data.Group.Crew)
			{
				costText.gameObject.SetActive(true);
				weightText.gameObject.SetActive(true);
				roleText.gameObject.SetActive(false);

				// we want to format the cost in the machine's current language format
				// to do so we can use C# string formatting
				costText.text = string.Format("{0:C2}", data.cost);
				weightText.text = "Weight: " + data.weight.ToString();

				// only group weapons has an attack value. 
				// all other groups will hide this text
				if(data.group == Demo5Data.Group.Weapons)
				{
					attackText.gameObject.SetActive(true);
					attackText.text = "Attack: " + data.attack.ToString();
				}
				else
				{
					attackText.gameObject.SetActive(false);
				}
			}
			else if(data.group == Demo5Data.Group.Crew)
			{
				// this is a crew row
				costText.gameObject.SetActive(false);
				weightText.gameObject.SetActive(false);
				attackText.gameObject.SetActive(false);

				roleText.gameObject.SetActive(true);
				roleText.text = data.role;
			}

			// if there are colors available, update the color based on the data's group
			if((int)data.group >= 0 && (int)data.group < rowGroupColors.Length)
				_rowBackgroundImage.color = rowGroupColors[(int)data.group];

			break;
		}

	}
}
