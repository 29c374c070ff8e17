using System;
using System.Drawing;
using System.IO;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Placement of a 2D element in its viewport: left-bottom position and size in percent of the
	/// viewport (0..100 on each axis covers the whole view), and the depth layer it is drawn at.
	/// </summary>
	public class SizePosition
	{
		internal const uint FormatVersion = 0;

		internal PointF position;
		internal SizeF size;
		internal double layer;

		/// <summary>
		/// Default constructor: the whole viewport at layer zero.
		/// </summary>
		public SizePosition()
		{
			position = new PointF(0f, 0f);
			size = new SizeF(100f, 100f);
			layer = 0.0;
		}

		/// <summary>
		/// Left-bottom corner in percent of the viewport.
		/// </summary>
		public PointF Position
		{
			get { return position; }
		}

		/// <summary>
		/// Width and height in percent of the viewport.
		/// </summary>
		public SizeF Size
		{
			get { return size; }
		}

		/// <summary>
		/// Depth the element is drawn at.
		/// </summary>
		public double Layer
		{
			get { return layer; }
			set { layer = value; }
		}

		public void SetLeft(float left)
		{
			position.X = left;
		}

		public void SetBottom(float bottom)
		{
			position.Y = bottom;
		}

		/// <summary>
		/// Same as SetLeft.
		/// </summary>
		public void SetX(float x)
		{
			SetLeft(x);
		}

		/// <summary>
		/// Same as SetBottom.
		/// </summary>
		public void SetY(float y)
		{
			SetBottom(y);
		}

		public void SetWidth(float width)
		{
			size.Width = width;
		}

		public void SetHeight(float height)
		{
			size.Height = height;
		}

		public void Copy(SizePosition source)
		{
			position = source.position;
			size = source.size;
			layer = source.layer;
		}

		public void Save(BinaryWriter bw)
		{
			SaveBlock block = new SaveBlock(bw, FormatVersion, "SizePosition");
			bw.Write(position.X);
			bw.Write(position.Y);
			bw.Write(size.Width);
			bw.Write(size.Height);
			bw.Write(layer);
			block.SaveFooter(bw);
		}

		public void Restore(BinaryReader br)
		{
			RestoreBlock block = new RestoreBlock(br, FormatVersion, "SizePosition");
			float x = br.ReadSingle();
			float y = br.ReadSingle();
			float w = br.ReadSingle();
			float h = br.ReadSingle();
			position = new PointF(x, y);
			size = new SizeF(w, h);
			layer = br.ReadDouble();
			block.RestoreFooter(br);
		}
	}
}
