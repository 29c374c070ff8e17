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
		internal Color xff;
		/// <summary>
		/// The line width of the frame, also the room the tick labels need up the Y axis
		/// </summary>
		internal float vkw;
		/// <summary>
		/// The room the tick labels need along the X axis
		/// </summary>
		internal double xfb;
		/// <summary>
		/// Whether the top and right edges are drawn as well, closing the frame
		/// </summary>
		internal bool xfc;
		/// <summary>
		/// The style of the grid lines
		/// </summary>
		internal LineAttribute vkv;

		internal FrameSettings()
		{
			xff = Color.Black;
			vkw = 1.0f;
			xfb = 1.0;
			xfc = true;
			vkv = new LineAttribute();
		}

		internal void Copy(FrameSettings source)
		{
			xff = source.xff;
			vkw = source.vkw;
			xfb = source.xfb;
			xfc = source.xfc;
			vkv.Copy(source.vkv);
		}

		internal void Save(BinaryWriter bw)
		{
			SaveBlock sb = new SaveBlock(bw, FormatVersion, "FrameSettings");
			GBinaryWriter.Write(xff, bw);
			bw.Write(vkw);
			bw.Write(xfb);
			bw.Write(xfc);
			vkv.Save(bw);
			sb.SaveFooter(bw);
		}

		internal void Restore(BinaryReader br)
		{
			RestoreBlock rb = new RestoreBlock(br, FormatVersion, "FrameSettings");
			xff = GBinaryReader.ReadColor(br);
			vkw = br.ReadSingle();
			xfb = br.ReadDouble();
			xfc = br.ReadBoolean();
			vkv.Restore(br);
			rb.RestoreFooter(br);
		}
	}
}
