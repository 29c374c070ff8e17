using System;
using System.Drawing;

namespace Fenrivia.Graphics3D.Base
{
	/// <summary>
	/// An axis-aligned rectangle in window pixels, kept as its lower-left corner and its size, with
	/// Y growing upward as in OpenGL window coordinates.
	/// </summary>
	/// <remarks>
	/// A value type, so a Rect field needs no construction before its members are set, and a
	/// Rect passed to a method is a copy.
	/// </remarks>
	public struct Rect
	{
		private double left;
		private double bottom;
		private double width;
		private double height;

		/// <summary>
		/// Builds a rectangle from its four edges.
		/// </summary>
		/// <param name="left">The left edge</param>
		/// <param name="right">The right edge</param>
		/// <param name="bottom">The bottom edge</param>
		/// <param name="top">The top edge</param>
		public Rect(double left, double right, double bottom, double top)
		{
			this.left = left;
			this.bottom = bottom;
			this.width = right - left;
			this.height = top - bottom;
		}

		/// <summary>
		/// Moves the rectangle by dx and dy, keeping its size.
		/// </summary>
		public void Translate(double dx, double dy)
		{
			left += dx;
			bottom += dy;
		}

		/// <summary>
		/// Width and height as a <see cref="SizeF"/>.
		/// </summary>
		public SizeF Size()
		{
			return new SizeF((float)width, (float)height);
		}

		/// <summary>
		/// Gets or sets the left edge.
		/// </summary>
		public double Left
		{
			get { return left; }
			set { left = value; }
		}

		/// <summary>
		/// Gets or sets the bottom edge.
		/// </summary>
		public double Bottom
		{
			get { return bottom; }
			set { bottom = value; }
		}

		/// <summary>
		/// Gets or sets the width.
		/// </summary>
		public double Width
		{
			get { return width; }
			set { width = value; }
		}

		/// <summary>
		/// Gets or sets the height.
		/// </summary>
		public double Height
		{
			get { return height; }
			set { height = value; }
		}

		/// <summary>
		/// Gets the right edge, Left + Width.
		/// </summary>
		public double Right
		{
			get { return left + width; }
		}

		/// <summary>
		/// Gets the top edge, Bottom + Height.
		/// </summary>
		public double Top
		{
			get { return bottom + height; }
		}
	}
}
