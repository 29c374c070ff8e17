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
		internal double Minimum;
		/// <summary>
		/// The upper end of the range
		/// </summary>
		internal double Maximum;
		/// <summary>
		/// Whether the lower end follows the data
		/// </summary>
		internal bool AutoMinimum;
		/// <summary>
		/// Whether the upper end follows the data
		/// </summary>
		internal bool AutoMaximum;
		/// <summary>
		/// Whether the axis is logarithmic
		/// </summary>
		internal bool Logarithmic;
		/// <summary>
		/// The title of the axis
		/// </summary>
		internal string Title;
		/// <summary>
		/// Whether the line at zero is drawn when zero is in range
		/// </summary>
		internal bool ShowZeroLine;

		internal AxisSettings()
		{
			Minimum = 0.0;
			Maximum = 1.0;
			AutoMinimum = true;
			AutoMaximum = true;
			Logarithmic = false;
			Title = "";
			ShowZeroLine = true;
		}

		internal void Copy(AxisSettings source)
		{
			Minimum = source.Minimum;
			Maximum = source.Maximum;
			AutoMinimum = source.AutoMinimum;
			AutoMaximum = source.AutoMaximum;
			Logarithmic = source.Logarithmic;
			Title = source.Title;
			ShowZeroLine = source.ShowZeroLine;
		}

		internal void Save(BinaryWriter bw)
		{
			SaveBlock sb = new SaveBlock(bw, FormatVersion, "AxisSettings");
			bw.Write(Minimum);
			bw.Write(Maximum);
			bw.Write(AutoMinimum);
			bw.Write(AutoMaximum);
			bw.Write(Logarithmic);
			bw.Write(Title ?? "");
			bw.Write(ShowZeroLine);
			sb.SaveFooter(bw);
		}

		internal void Restore(BinaryReader br)
		{
			RestoreBlock rb = new RestoreBlock(br, FormatVersion, "AxisSettings");
			Minimum = br.ReadDouble();
			Maximum = br.ReadDouble();
			AutoMinimum = br.ReadBoolean();
			AutoMaximum = br.ReadBoolean();
			Logarithmic = br.ReadBoolean();
			Title = br.ReadString();
			ShowZeroLine = br.ReadBoolean();
			rb.RestoreFooter(br);
		}
	}
}
