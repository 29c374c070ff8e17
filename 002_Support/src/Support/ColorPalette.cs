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
		public static readonly NumberFormatInfo psw = new NumberFormatInfo();

		public static Color DefaultColor
		{
			get { return Color.Black; }
		}

		public static Color DefaultPenColor
		{
			get { return Color.Black; }
		}

		public static Color pso
		{
			get { return Color.White; }
		}

		public static int DefaultQuality
		{
			get { return 1; }
		}

		public static double pst
		{
			get { return 1.0; }
		}

		public static byte psq
		{
			get { return 0; }
		}

		public static int pss
		{
			get { return 1; }
		}

		public static int psr
		{
			get { return 0; }
		}

		public static string pta
		{
			get { return ""; }
		}

		public static string ptb
		{
			get { return ""; }
		}

		public static string ptc
		{
			get { return ""; }
		}

		public static string ptd
		{
			get { return ""; }
		}

		public static string ptf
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

		/// <summary>
		/// A new empty extent on every call.
		/// </summary>
		public static Extents pti()
		{
			return new Extents();
		}
	}
}
