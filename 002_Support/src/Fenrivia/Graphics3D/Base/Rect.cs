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
		private float left;
		private float bottom;
		private float width;
		private float height;

		/// <summary>
		/// Builds a rectangle from its four edges.
		/// </summary>
		/// <param name="left">The left edge</param>
		/// <param name="right">The right edge</param>
		/// <param name="bottom">The bottom edge</param>
		/// <param name="top">The top edge</param>
		public Rect(double left, double right, double bottom, double top)
		{
			this.left = (float)left;
			this.bottom = (float)bottom;
			this.width = (float)(right - left);
			this.height = (float)(top - bottom);
		}

		/// <summary>
		/// Moves the rectangle by dx and dy, keeping its size.
		/// </summary>
		public void Translate(float dx, float dy)
		{
			left += dx;
			bottom += dy;
		}

		/// <summary>
		/// Width and height as a <see cref="SizeF"/>.
		/// </summary>
		public SizeF Size()
		{
			return new SizeF(width, height);
		}

		/// <summary>
		/// Gets or sets the left edge.
		/// </summary>
		public float Left
		{
			get { return left; }
			set { left = value; }
		}

		/// <summary>
		/// Gets or sets the bottom edge.
		/// </summary>
		public float Bottom
		{
			get { return bottom; }
			set { bottom = value; }
		}

		/// <summary>
		/// Gets or sets the width.
		/// </summary>
		public float Width
		{
			get { return width; }
			set { width = value; }
		}

		/// <summary>
		/// Gets or sets the height.
		/// </summary>
		public float Height
		{
			get { return height; }
			set { height = value; }
		}

		/// <summary>
		/// Gets the right edge, Left + Width.
		/// </summary>
		public float Right
		{
			get { return left + width; }
		}

		/// <summary>
		/// Gets the top edge, Bottom + Height.
		/// </summary>
		public float Top
		{
			get { return bottom + height; }
		}
	}
}
