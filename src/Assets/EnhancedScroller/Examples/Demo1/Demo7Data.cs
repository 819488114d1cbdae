using UnityEngine;

/// <summary>
/// Supplies a delegate to allow the data to communicate
/// a change in the data's condition.
/// </summary>
public delegate void SelectedChangedDelegate(bool selected);

public class Demo7Data
{
	/// <summary>
	/// The row number.
	/// </summary>
	public int rowNumber;

	/// <summary>
	/// The function to call when the data has been changed.
	/// </summary>
	public SelectedChangedDelegate selectedChanged;

	/// <summary>
	/// The selected backing variable.
	/// </summary>
	private bool _selected;

	/// <summary>
	/// The sprite path backing variable.
	/// </summary>
	private string _spritePath;

	/// <summary>
	/// Determines if this row is selected. Setting this property will call the selectedChanged delegate.
	/// </summary>
	/// <value><c>true</c> if selected; otherwise, <c>false</c>.</value>
	public bool Selected {
		get
		{
			return _selected;
		}
		set
		{
			if(_selected != value)
			{
				_selected = value;
				if(selectedChanged != null)
					selectedChanged(_selected);
			}
		}
	}

	/// <summary>
	/// Sets the sprite path.
	/// </summary>
	/// <value>The sprite path.</value>
	public string SpritePath {
		get
		{
			return _spritePath;
		}
		set
		{
			_spritePath = value;
			Sprite = (Sprite)Resources.Load<Sprite>(_spritePath);
		}
	}

	/// <summary>
	/// The sprite to show.
	/// </summary>
	/// <value>The sprite.</value>
	public Sprite Sprite { get; private set; }
}
