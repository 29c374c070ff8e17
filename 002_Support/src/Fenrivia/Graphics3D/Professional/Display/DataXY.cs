using System;
using System.Collections.Generic;
using System.IO;

using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D.Professional.Display
{
	/// <summary>
	/// One data series of a 2D chart: its points, the copy of them the chart draws, and how the
	/// series is drawn.
	/// </summary>
	internal class DataXY
	{
		internal const uint FormatVersion = 0;

		/// <summary>
		/// How a series is drawn; the values are those of <see cref="DataXYStyle"/>.
		/// </summary>
		internal enum DrawStyle
		{
			Plot = DataXYStyle.Line,
			Mark = DataXYStyle.Mark,
			Both = DataXYStyle.Both
		}

		internal string Name;
		internal DrawStyle Style;
		/// <summary>
		/// The number of points the series was made for
		/// </summary>
		internal int lwm;
		/// <summary>
		/// The line style
		/// </summary>
		internal LineAttribute lwn;
		/// <summary>
		/// The marker style
		/// </summary>
		internal Marker2dAttribute lwo;
		/// <summary>
		/// The data points
		/// </summary>
		internal List<Vector2> lwj;
		/// <summary>
		/// The points as drawn, after reversal and logarithms
		/// </summary>
		internal List<Vector2> lwk;
		/// <summary>
		/// The lowest (X) and highest (Y) value of the data along Y
		/// </summary>
		internal Vector2 lwl;
		internal bool XReversed;
		internal bool YReversed;

		internal DataXY()
		{
			Name = "";
			Style = DrawStyle.Plot;
			lwm = 0;
			lwn = new LineAttribute();
			lwo = new Marker2dAttribute();
			lwj = new List<Vector2>();
			lwk = new List<Vector2>();
			lwl = new Vector2(double.MaxValue, -double.MaxValue);
			XReversed = false;
			YReversed = false;
		}

		/// <summary>
		/// A copy with its own lists and styles
		/// </summary>
		internal object Clone()
		{
			DataXY d = new DataXY();
			d.Name = Name;
			d.Style = Style;
			d.lwm = lwm;
			d.lwn.Copy(lwn);
			d.lwo.Copy(lwo);
			d.lwj.AddRange(lwj);
			d.lwk.AddRange(lwk);
			d.lwl = lwl;
			d.XReversed = XReversed;
			d.YReversed = YReversed;
			return d;
		}

		/// <summary>
		/// Saves the series; the marker style is not part of it.
		/// </summary>
		internal void Save(BinaryWriter bw)
		{
			SaveBlock sb = new SaveBlock(bw, FormatVersion, "DataXY");
			bw.Write(Name ?? "");
			bw.Write((int)Style);
			bw.Write(lwm);
			lwn.Save(bw);
			bw.Write(lwj.Count);
			foreach (Vector2 p in lwj)
				p.Save(bw);
			lwl.Save(bw);
			bw.Write(XReversed);
			bw.Write(YReversed);
			sb.SaveFooter(bw);
		}

		internal void Restore(BinaryReader br)
		{
			RestoreBlock rb = new RestoreBlock(br, FormatVersion, "DataXY");
			Name = br.ReadString();
			Style = (DrawStyle)br.ReadInt32();
			lwm = br.ReadInt32();
			lwn.Restore(br);
			lwj.Clear();
			int n = br.ReadInt32();
			for (int i = 0; i < n; i++)
			{
				Vector2 p = new Vector2();
				p.Restore(br);
				lwj.Add(p);
			}
			lwl.Restore(br);
			XReversed = br.ReadBoolean();
			YReversed = br.ReadBoolean();
			rb.RestoreFooter(br);
		}
	}
}
