using System;
using System.IO;

namespace Fenrivia.Graphics3D.Professional.Display
{
	/// <summary>
	/// The range, scale and title of one axis of a 2D chart.
	/// </summary>
	internal class AxisSettings
	{
		internal const uint FormatVersion = 0;

		/// <summary>
		/// The lower end of the range
		/// </summary>
		internal double wse;
		/// <summary>
		/// The upper end of the range
		/// </summary>
		internal double wsf;
		/// <summary>
		/// Whether the lower end follows the data
		/// </summary>
		internal bool wsg;
		/// <summary>
		/// Whether the upper end follows the data
		/// </summary>
		internal bool wsh;
		/// <summary>
		/// Whether the axis is logarithmic
		/// </summary>
		internal bool wsd;
		/// <summary>
		/// The title of the axis
		/// </summary>
		internal string wsi;
		/// <summary>
		/// Whether the line at zero is drawn when zero is in range
		/// </summary>
		internal bool wsj;

		internal AxisSettings()
		{
			wse = 0.0;
			wsf = 1.0;
			wsg = true;
			wsh = true;
			wsd = false;
			wsi = "";
			wsj = true;
		}

		internal void Copy(AxisSettings source)
		{
			wse = source.wse;
			wsf = source.wsf;
			wsg = source.wsg;
			wsh = source.wsh;
			wsd = source.wsd;
			wsi = source.wsi;
			wsj = source.wsj;
		}

		internal void Save(BinaryWriter bw)
		{
			SaveBlock sb = new SaveBlock(bw, FormatVersion, "AxisSettings");
			bw.Write(wse);
			bw.Write(wsf);
			bw.Write(wsg);
			bw.Write(wsh);
			bw.Write(wsd);
			bw.Write(wsi ?? "");
			bw.Write(wsj);
			sb.SaveFooter(bw);
		}

		internal void Restore(BinaryReader br)
		{
			RestoreBlock rb = new RestoreBlock(br, FormatVersion, "AxisSettings");
			wse = br.ReadDouble();
			wsf = br.ReadDouble();
			wsg = br.ReadBoolean();
			wsh = br.ReadBoolean();
			wsd = br.ReadBoolean();
			wsi = br.ReadString();
			wsj = br.ReadBoolean();
			rb.RestoreFooter(br);
		}
	}
}
