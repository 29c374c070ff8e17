using System.Drawing;

namespace Support
{
	/// <summary>
	/// Colour and layout node of a grid shape.
	/// </summary>
	internal class DisplayItem
	{
		private Color color = ColorPalette.DefaultColor;
		private LayoutInfo node;

		public DisplayItem()
		{
		}

		public Color Color
		{
			get { return color; }
			set { color = value; }
		}

		/// <summary>
		/// Null until something assigns it.
		/// </summary>
		public LayoutInfo Node
		{
			get { return node; }
			set { node = value; }
		}
	}
}
