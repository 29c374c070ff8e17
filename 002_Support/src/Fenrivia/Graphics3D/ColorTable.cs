using System;
using System.Collections.Generic;
using System.Drawing;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Colours looked up by an integer index or by a name. A key met for the first time gets a
	/// new colour, which it keeps from then on.
	/// </summary>
	public class ColorTable : Object
	{
		/// <summary>
		/// Fraction of the hue circle between the colours of successive keys: the golden ratio,
		/// which keeps neighbouring keys far apart in hue.
		/// </summary>
		internal const double HueStep = 0.618033988749895;

		internal Dictionary<int, Color> indexColors;
		internal Dictionary<string, Color> namedColors;

		/// <summary>
		/// Default constructor: an empty table.
		/// </summary>
		public ColorTable()
		{
			indexColors = new Dictionary<int, Color>();
			namedColors = new Dictionary<string, Color>();
		}

		/// <summary>
		/// Colour of the index; an index met for the first time gets the hue index × HueStep.
		/// </summary>
		public Color FindOrCreateColor(int index)
		{
			Color color;
			if (!indexColors.TryGetValue(index, out color))
			{
				color = ColorFromHue(index * HueStep);
				indexColors.Add(index, color);
			}
			return color;
		}

		/// <summary>
		/// Colour of the name; a name met for the first time gets the next hue after the names
		/// already in the table.
		/// </summary>
		public Color FindOrCreateColor(string name)
		{
			if (name == null)
				name = "";

			Color color;
			if (!namedColors.TryGetValue(name, out color))
			{
				color = ColorFromHue(namedColors.Count * HueStep);
				namedColors.Add(name, color);
			}
			return color;
		}

		/// <summary>
		/// Fully saturated, full brightness colour of a hue given in turns (only the fraction
		/// counts), e.g. 0 is red, 1/3 green and 2/3 blue.
		/// </summary>
		internal static Color ColorFromHue(double turns)
		{
			double h = (turns - Math.Floor(turns)) * 6.0;
			int sector = (int) Math.Floor(h) % 6;
			double f = h - Math.Floor(h);
			int rise = (int) Math.Round(255 * f);
			int fall = 255 - rise;

			switch (sector)
			{
				case 0: return Color.FromArgb(255, rise, 0);
				case 1: return Color.FromArgb(fall, 255, 0);
				case 2: return Color.FromArgb(0, 255, rise);
				case 3: return Color.FromArgb(0, fall, 255);
				case 4: return Color.FromArgb(rise, 0, 255);
				default: return Color.FromArgb(255, 0, fall);
			}
		}
	}
}
