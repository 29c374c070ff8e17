using System;
using System.Drawing;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Rainbow colour ramp: blue, cyan, green, yellow, red.
	/// </summary>
	public class ColorRampRainbow : ColorRamp
	{
		public ColorRampRainbow()
		{
			AddStop(0.00f, Color.FromArgb(0, 0, 255));
			AddStop(0.25f, Color.FromArgb(0, 255, 255));
			AddStop(0.50f, Color.FromArgb(0, 255, 0));
			AddStop(0.75f, Color.FromArgb(255, 255, 0));
			AddStop(1.00f, Color.FromArgb(255, 0, 0));
		}
	}
}
