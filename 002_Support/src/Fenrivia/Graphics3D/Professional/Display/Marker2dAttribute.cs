using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.IO;

using Graphics3D.OpenGL;

namespace Fenrivia.Graphics3D.Professional.Display
{
	/// <summary>
	/// Shape and colour of the markers of a 2D chart series.
	/// </summary>
	public class Marker2dAttribute : Attribute
	{
		internal const uint FormatVersion = 0;

		/// <summary>
		/// Sides of the polygon that approximates a circle marker.
		/// </summary>
		internal const int CircleSides = 16;

		internal Mark2DType markType;
		internal Color markColor;

		/// <summary>
		/// Default constructor: a black plus sign.
		/// </summary>
		public Marker2dAttribute()
		{
			markType = Mark2DType.Plus;
			markColor = Color.Black;
		}

		/// <summary>
		/// Draws one marker centred at p, reaching size out on each side. In a picking pass
		/// (shape_name above zero) it is drawn in the colour that packs shape_name, otherwise in
		/// color.
		/// </summary>
		internal void DrawMarker(Viewport viewer, ref Vector2 p, ref Vector2 size, RGBA color, uint shape_name)
		{
			if (shape_name > 0)
				GLRender.SetColorPacked(shape_name);
			else
				GLRender.SetColor(color);

			double x = p.X;
			double y = p.Y;
			double w = size.X;
			double h = size.Y;

			switch (markType)
			{
				case Mark2DType.Plus:
					GLRender.BeginPrimitive(GLRender.PrimitiveMode.Lines);
					GLRender.SubmitVertex2(x - w, y);
					GLRender.SubmitVertex2(x + w, y);
					GLRender.SubmitVertex2(x, y - h);
					GLRender.SubmitVertex2(x, y + h);
					GLRender.EndPrimitive();
					break;

				case Mark2DType.Asterisk:
					// A plus sign and a cross on top of each other.
					GLRender.BeginPrimitive(GLRender.PrimitiveMode.Lines);
					GLRender.SubmitVertex2(x - w, y);
					GLRender.SubmitVertex2(x + w, y);
					GLRender.SubmitVertex2(x, y - h);
					GLRender.SubmitVertex2(x, y + h);
					GLRender.SubmitVertex2(x - w * 0.7, y - h * 0.7);
					GLRender.SubmitVertex2(x + w * 0.7, y + h * 0.7);
					GLRender.SubmitVertex2(x - w * 0.7, y + h * 0.7);
					GLRender.SubmitVertex2(x + w * 0.7, y - h * 0.7);
					GLRender.EndPrimitive();
					break;

				case Mark2DType.Diamond:
					GLRender.BeginPrimitive(GLRender.PrimitiveMode.LineLoop);
					GLRender.SubmitVertex2(x - w, y);
					GLRender.SubmitVertex2(x, y - h);
					GLRender.SubmitVertex2(x + w, y);
					GLRender.SubmitVertex2(x, y + h);
					GLRender.EndPrimitive();
					break;

				case Mark2DType.Circle:
					GLRender.BeginPrimitive(GLRender.PrimitiveMode.LineLoop);
					for (int i = 0; i < CircleSides; i++)
					{
						double a = 2.0 * Math.PI * i / CircleSides;
						GLRender.SubmitVertex2(x + w * Math.Cos(a), y + h * Math.Sin(a));
					}
					GLRender.EndPrimitive();
					break;

				case Mark2DType.Minus:
					GLRender.BeginPrimitive(GLRender.PrimitiveMode.Lines);
					GLRender.SubmitVertex2(x - w, y);
					GLRender.SubmitVertex2(x + w, y);
					GLRender.EndPrimitive();
					break;

				case Mark2DType.Pound:
					// Two horizontal and two vertical strokes at a third of the size.
					GLRender.BeginPrimitive(GLRender.PrimitiveMode.Lines);
					GLRender.SubmitVertex2(x - w, y - h / 3.0);
					GLRender.SubmitVertex2(x + w, y - h / 3.0);
					GLRender.SubmitVertex2(x - w, y + h / 3.0);
					GLRender.SubmitVertex2(x + w, y + h / 3.0);
					GLRender.SubmitVertex2(x - w / 3.0, y - h);
					GLRender.SubmitVertex2(x - w / 3.0, y + h);
					GLRender.SubmitVertex2(x + w / 3.0, y - h);
					GLRender.SubmitVertex2(x + w / 3.0, y + h);
					GLRender.EndPrimitive();
					break;
			}
		}

		public override void Copy(IObject source)
		{
			base.Copy(source);

			Marker2dAttribute src = (Marker2dAttribute) source;
			markType = src.markType;
			markColor = src.markColor;
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			SaveBlock block = new SaveBlock(bw, FormatVersion, "Marker2dAttribute");
			bw.Write((int) markType);
			GBinaryWriter.Write(markColor, bw);
			block.SaveFooter(bw);
		}

		public override void Restore(BinaryReader br)
		{
			base.Restore(br);

			RestoreBlock block = new RestoreBlock(br, FormatVersion, "Marker2dAttribute");
			markType = (Mark2DType) br.ReadInt32();
			markColor = GBinaryReader.ReadColor(br);
			block.RestoreFooter(br);
		}

		[Description("The shape of marker")]
		public Mark2DType Type
		{
			get { return markType; }
			set
			{
				if (markType == value)
					return;
				markType = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The color of marker")]
		public Color Color
		{
			get { return markColor; }
			set
			{
				if (markColor == value)
					return;
				markColor = value;
				OnPropertyValueChanged(this, null);
			}
		}
	}
}
