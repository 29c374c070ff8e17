using System.Drawing;

namespace Support
{
	/// <summary>
	/// Profile of an extruded shape.
	/// </summary>
	internal class ProfileSettings
	{
		private Color color = ColorPalette.DefaultColor;

		public ProfileSettings()
		{
		}

		public Color Color
		{
			get { return color; }
			set { color = value; }
		}
	}
}
