using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;

namespace UIWidgets
{
	/// <summary>
	/// ListView sources.
	/// </summary>
	public enum ListViewSources
	{
		/// <summary>
		/// The list.
		/// </summary>
		List,
		/// <summary>
		/// The file.
		/// </summary>
		File,
	}
}
