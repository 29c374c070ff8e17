using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.IO;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// A colour ramp for contouring: colour stops at positions from 0 to 1, with colours in between
	/// blended linearly. A new ramp has no stops.
	/// </summary>
	public class ColorRamp : Object
	{
		internal const uint FormatVersion = 0;

		/// <summary>
		/// Stop positions in ascending order, parallel to stopColors.
		/// </summary>
		internal List<float> stopPositions;
		internal List<Color> stopColors;

		/// <summary>
		/// Default constructor
		/// </summary>
		public ColorRamp()
		{
			stopPositions = new List<float>();
			stopColors = new List<Color>();
		}

		/// <summary>
		/// Adds a colour stop, keeping the stops in ascending order.
		/// </summary>
		internal void AddStop(float position, Color color)
		{
			int i = 0;
			while (i < stopPositions.Count && stopPositions[i] <= position)
				i++;
			stopPositions.Insert(i, position);
			stopColors.Insert(i, color);
		}

		/// <summary>
		/// Colour at v, from 0 (start of the ramp) to 1 (end); values outside take the end
		/// colours. A ramp without stops gives black.
		/// </summary>
		public Color GetColor(float v)
		{
			int count = stopPositions.Count;
			if (count == 0)
				return Color.Black;
			if (v <= stopPositions[0])
				return stopColors[0];
			if (v >= stopPositions[count - 1])
				return stopColors[count - 1];

			int i = 1;
			while (stopPositions[i] < v)
				i++;

			float span = stopPositions[i] - stopPositions[i - 1];
			float t = span > 0f ? (v - stopPositions[i - 1]) / span : 1f;
			Color c0 = stopColors[i - 1];
			Color c1 = stopColors[i];
			return Color.FromArgb(
				(int) Math.Round(c0.A + (c1.A - c0.A) * t),
				(int) Math.Round(c0.R + (c1.R - c0.R) * t),
				(int) Math.Round(c0.G + (c1.G - c0.G) * t),
				(int) Math.Round(c0.B + (c1.B - c0.B) * t));
		}

		public override void Copy(IObject source)
		{
			base.Copy(source);

			ColorRamp src = (ColorRamp) source;
			stopPositions = new List<float>(src.stopPositions);
			stopColors = new List<Color>(src.stopColors);
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			SaveBlock block = new SaveBlock(bw, FormatVersion, "ColorRamp");
			bw.Write(stopPositions.Count);
			for (int i = 0; i < stopPositions.Count; i++)
			{
				bw.Write(stopPositions[i]);
				GBinaryWriter.Write(stopColors[i], bw);
			}
			block.SaveFooter(bw);
		}

		/// <summary>
		/// Replaces the stops by the saved ones.
		/// </summary>
		public override void Restore(BinaryReader br)
		{
			base.Restore(br);

			RestoreBlock block = new RestoreBlock(br, FormatVersion, "ColorRamp");
			stopPositions.Clear();
			stopColors.Clear();
			int count = br.ReadInt32();
			for (int i = 0; i < count; i++)
			{
				stopPositions.Add(br.ReadSingle());
				stopColors.Add(GBinaryReader.ReadColor(br));
			}
			block.RestoreFooter(br);
		}
	}
}
