using System.Drawing;
using System.Globalization;

namespace Support
{
	/// <summary>
	/// Default colours, extents, texts and number format shared by the drawable items.
	/// </summary>
	internal static class ColorPalette
	{
		/// <summary>
		/// Shared by every session; Session sets its decimal separator.
		/// </summary>
		public static readonly NumberFormatInfo SharedNumberFormat = new NumberFormatInfo();

		public static Color DefaultColor
		{
			get { return Color.Black; }
		}

		public static Color DefaultPenColor
		{
			get { return Color.Black; }
		}

		public static Color DefaultFillColor
		{
			get { return Color.White; }
		}

		public static int DefaultQuality
		{
			get { return 1; }
		}

		public static double DefaultScale
		{
			get { return 1.0; }
		}

		public static byte DefaultMode
		{
			get { return 0; }
		}

		public static int DefaultMajor
		{
			get { return 1; }
		}

		public static int DefaultMinor
		{
			get { return 0; }
		}

		public static string AlternateLabel
		{
			get { return ""; }
		}

		public static string DefaultLabel
		{
			get { return ""; }
		}

		public static string DefaultCaption
		{
			get { return ""; }
		}

		public static string AlternateCaption
		{
			get { return ""; }
		}

		public static string DefaultLayoutCaption
		{
			get { return ""; }
		}

		/// <summary>
		/// A new empty extent on every call.
		/// </summary>
		public static Extents DefaultExtents()
		{
			return new Extents();
		}
	}
}
