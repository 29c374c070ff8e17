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
		internal int ExpectedPointCount;
		/// <summary>
		/// The line style
		/// </summary>
		internal LineAttribute LineStyle;
		/// <summary>
		/// The marker style
		/// </summary>
		internal Marker2dAttribute MarkerStyle;
		/// <summary>
		/// The data points
		/// </summary>
		internal List<Vector2> DataPoints;
		/// <summary>
		/// The points as drawn, after reversal and logarithms
		/// </summary>
		internal List<Vector2> DrawnPoints;
		/// <summary>
		/// The lowest (X) and highest (Y) value of the data along Y
		/// </summary>
		internal Vector2 YRange;
		internal bool XReversed;
		internal bool YReversed;

		internal DataXY()
		{
			Name = "";
			Style = DrawStyle.Plot;
			ExpectedPointCount = 0;
			LineStyle = new LineAttribute();
			MarkerStyle = new Marker2dAttribute();
			DataPoints = new List<Vector2>();
			DrawnPoints = new List<Vector2>();
			YRange = new Vector2(double.MaxValue, -double.MaxValue);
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
			d.ExpectedPointCount = ExpectedPointCount;
			d.LineStyle.Copy(LineStyle);
			d.MarkerStyle.Copy(MarkerStyle);
			d.DataPoints.AddRange(DataPoints);
			d.DrawnPoints.AddRange(DrawnPoints);
			d.YRange = YRange;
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
			bw.Write(ExpectedPointCount);
			LineStyle.Save(bw);
			bw.Write(DataPoints.Count);
			foreach (Vector2 p in DataPoints)
				p.Save(bw);
			YRange.Save(bw);
			bw.Write(XReversed);
			bw.Write(YReversed);
			sb.SaveFooter(bw);
		}

		internal void Restore(BinaryReader br)
		{
			RestoreBlock rb = new RestoreBlock(br, FormatVersion, "DataXY");
			Name = br.ReadString();
			Style = (DrawStyle)br.ReadInt32();
			ExpectedPointCount = br.ReadInt32();
			LineStyle.Restore(br);
			DataPoints.Clear();
			int n = br.ReadInt32();
			for (int i = 0; i < n; i++)
			{
				Vector2 p = new Vector2();
				p.Restore(br);
				DataPoints.Add(p);
			}
			YRange.Restore(br);
			XReversed = br.ReadBoolean();
			YReversed = br.ReadBoolean();
			rb.RestoreFooter(br);
		}
	}
}
