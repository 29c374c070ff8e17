using System;
using System.Drawing;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Gray colour ramp: black to white.
	/// </summary>
	public class ColorRampGray : ColorRamp
	{
		public ColorRampGray()
		{
			AddStop(0.0f, Color.FromArgb(0, 0, 0));
			AddStop(1.0f, Color.FromArgb(255, 255, 255));
		}
	}
}
