using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Fenrivia.Graphics3D.Base
{
	/// <summary>
	/// A colour as four bytes in red, green, blue, alpha order.
	/// </summary>
	/// <remarks>
	/// The layout is exactly the four bytes glColor4ubv reads, so a value can be passed to OpenGL
	/// by reference and an RGBA array can be uploaded as a colour buffer.
	/// </remarks>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct RGBA
	{
		private byte r;
		private byte g;
		private byte b;
		private byte a;

		/// <summary>
		/// Takes red, green, blue and alpha from the colour.
		/// </summary>
		public RGBA(Color color)
		{
			r = color.R;
			g = color.G;
			b = color.B;
			a = color.A;
		}

		/// <summary>
		/// Takes red, green and blue from the colour, with the given alpha.
		/// </summary>
		public RGBA(Color color, byte alpha)
		{
			r = color.R;
			g = color.G;
			b = color.B;
			a = alpha;
		}

		/// <summary>
		/// Unpacks a 0xAARRGGBB value. Pick ids are drawn this way, so an id below 2^24 gets alpha 0.
		/// </summary>
		public RGBA(uint argb)
		{
			a = (byte)(argb >> 24);
			r = (byte)(argb >> 16);
			g = (byte)(argb >> 8);
			b = (byte)argb;
		}

		/// <summary>
		/// The size of one value in bytes, for buffer uploads.
		/// </summary>
		public static int GetSize()
		{
			return Marshal.SizeOf(typeof(RGBA));
		}

		/// <summary>
		/// The colour as a <see cref="Color"/>.
		/// </summary>
		public Color ToColor()
		{
			return Color.FromArgb(a, r, g, b);
		}

		/// <summary>
		/// The pick id of a colour read back from the frame buffer.
		/// </summary>
		/// <remarks>
		/// The picking code reads the pixels as BGRA and builds the colour with the blue byte as
		/// red, so red and blue arrive swapped: the id drawn by RGBA(uint) comes back as
		/// (B &lt;&lt; 16) | (G &lt;&lt; 8) | R of this value. Alpha plays no part.
		/// </remarks>
		public uint ToIndex()
		{
			return ((uint)b << 16) | ((uint)g << 8) | r;
		}

		/// <summary>
		/// Gets or sets the alpha byte.
		/// </summary>
		public byte A
		{
			get { return a; }
			set { a = value; }
		}
	}
}
