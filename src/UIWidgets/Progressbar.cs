using UnityEngine;
using UnityEngine.UI;
using System;

namespace UIWidgets
{
	/// <summary>
	/// Progressbar types.
	/// </summary>
	public enum ProgressbarTypes
	{
		/// <summary>
		/// Determinate.
		/// </summary>
		Determinate,
		/// <summary>
		/// Indeterminate.
		/// </summary>
		Indeterminate,
	}
	
	/// <summary>
	/// Progressbar directions.
	/// </summary>
	public enum ProgressbarDirection
	{
		/// <summary>
		/// Horizontal.
		/// </summary>
		Horizontal,
		/// <summary>
		/// Vertical.
		/// </summary>
		Vertical,
	}
	
	/// <summary>
	/// Progressbar text types.
	/// </summary>
	public enum ProgressbarTextTypes
	{
		/// <summary>
		/// None.
		/// </summary>
		None,
		/// <summary>
		/// Percent.
		/// </summary>
		Percent,
		/// <summary>
		/// Range.
		/// </summary>
		Range,
	}
}
