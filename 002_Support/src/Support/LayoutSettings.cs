/*
 * A layout box with position, size, depth and inset, each starting at 1, and a caption taken from
 * ColorPalette.DefaultLayoutCaption.
 */
using System.Drawing.Text;

namespace Support
{
	internal class LayoutSettings : LabeledItem
	{
		public float Left;

		public float Top;

		public float Width;

		public float Height;

		public float Depth;

		public float Inset;

		#region Konstruktoren

		public LayoutSettings()
		{
			this.Caption = ColorPalette.DefaultLayoutCaption;
			this.Left = 1f;
			this.Width = 1f;
			this.Top = 1f;
			this.Depth = 1f;
			this.Inset = 1f;
			this.Height = 1f;
		}

		#endregion
	}
}
