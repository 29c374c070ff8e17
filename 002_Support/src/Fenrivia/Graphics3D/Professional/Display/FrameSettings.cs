using System;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.IO;

namespace Fenrivia.Graphics3D.Professional.Display
{
	/// <summary>
	/// The frame around the plot of a 2D chart, and the style of its grid lines.
	/// </summary>
	internal class FrameSettings
	{
		internal const uint FormatVersion = 0;

		/// <summary>
		/// The colour of the frame
		/// </summary>
		internal Color FrameColor;
		/// <summary>
		/// The line width of the frame, also the room the tick labels need up the Y axis
		/// </summary>
		internal float LineWidth;
		/// <summary>
		/// The room the tick labels need along the X axis
		/// </summary>
		internal double TickLabelRoomX;
		/// <summary>
		/// Whether the top and right edges are drawn as well, closing the frame
		/// </summary>
		internal bool Closed;
		/// <summary>
		/// The style of the grid lines
		/// </summary>
		internal LineAttribute GridLineAttribute;

		internal FrameSettings()
		{
			FrameColor = Color.Black;
			LineWidth = 1.0f;
			TickLabelRoomX = 1.0;
			Closed = true;
			GridLineAttribute = new LineAttribute();
		}

		internal void Copy(FrameSettings source)
		{
			FrameColor = source.FrameColor;
			LineWidth = source.LineWidth;
			TickLabelRoomX = source.TickLabelRoomX;
			Closed = source.Closed;
			GridLineAttribute.Copy(source.GridLineAttribute);
		}

		internal void Save(BinaryWriter bw)
		{
			SaveBlock sb = new SaveBlock(bw, FormatVersion, "FrameSettings");
			GBinaryWriter.Write(FrameColor, bw);
			bw.Write(LineWidth);
			bw.Write(TickLabelRoomX);
			bw.Write(Closed);
			GridLineAttribute.Save(bw);
			sb.SaveFooter(bw);
		}

		internal void Restore(BinaryReader br)
		{
			RestoreBlock rb = new RestoreBlock(br, FormatVersion, "FrameSettings");
			FrameColor = GBinaryReader.ReadColor(br);
			LineWidth = br.ReadSingle();
			TickLabelRoomX = br.ReadDouble();
			Closed = br.ReadBoolean();
			GridLineAttribute.Restore(br);
			rb.RestoreFooter(br);
		}
	}
}
