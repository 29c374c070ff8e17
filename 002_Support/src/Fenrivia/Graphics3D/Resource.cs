using System;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Texts of the clip box: the labels of its six axis lines and the name of its saved block.
	/// </summary>
	internal static class Resource
	{
		/// <summary>
		/// Label of axis line 0, which points along -X.
		/// </summary>
		internal const string AxisKeyFor0 = "-X";
		/// <summary>
		/// Label of axis line 1, which points along +X.
		/// </summary>
		internal const string AxisKeyFor1 = "+X";
		/// <summary>
		/// Label of axis line 2, which points along -Y.
		/// </summary>
		internal const string AxisKeyFor2 = "-Y";
		/// <summary>
		/// Label of axis line 3, which points along +Y.
		/// </summary>
		internal const string AxisKeyFor3 = "+Y";
		/// <summary>
		/// Label of axis line 4, which points along -Z.
		/// </summary>
		internal const string AxisKeyFor4 = "-Z";
		/// <summary>
		/// Label of axis line 5, which points along +Z.
		/// </summary>
		internal const string AxisKeyFor5 = "+Z";

		/// <summary>
		/// Block name of ClipBox.
		/// </summary>
		internal const string CLIPGIOMID = "ClipBox";
	}
}
