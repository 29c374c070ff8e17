using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;

using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.IO;

using Graphics3D.OpenGL;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// Line width, colour and dash style, and the point attribute of the line's vertices.
	/// </summary>
	public class LineAttribute : Attribute
	{
		internal const uint FormatVersion = 0;

		/// <summary>
		/// Stipple patterns of the dash styles, one bit per pixel starting at the lowest bit.
		/// </summary>
		internal const ushort SolidPattern = 0xFFFF;
		internal const ushort DashPattern = 0x00FF;
		internal const ushort DotPattern = 0x1111;
		internal const ushort DashDotPattern = 0x1C47;
		internal const ushort DashDotDotPattern = 0x093F;

		internal int lineWidth;
		internal Color lineColor;
		internal DashStyle lineStyle;
		internal bool showVertex;
		internal PointAttribute vertexAttribute;
		internal bool useLineColor;
		internal bool blendTransparency;
		internal bool useColorTable;

		/// <summary>
		/// Default constructor: a solid black line one pixel wide, vertices hidden.
		/// </summary>
		public LineAttribute()
		{
			lineWidth = 1;
			lineColor = Color.Black;
			lineStyle = DashStyle.Solid;
			showVertex = false;
			vertexAttribute = new PointAttribute();
			useLineColor = true;
			blendTransparency = true;
			useColorTable = false;
		}

		/// <summary>
		/// Sets the line width and stipple pattern, and in a colour pass the line colour, unless
		/// the colours come from the vertices or a colour table.
		/// </summary>
		internal override uint Render(Viewport viewport, byte opacity, uint phase_space, bool is_pick = false)
		{
			GLRender.SetLineWidth(lineWidth);
			GLRender.SetLineStipple(1, GetStipplePattern(lineStyle));

			// A non-zero phase is a picking pass, where the pick colours must stay as they are.
			if (phase_space == 0 && !is_pick && useLineColor && !useColorTable)
			{
				GLRender.SetColorWithAlpha(lineColor, blendTransparency ? opacity : (byte) 255);
			}

			return phase_space;
		}

		/// <summary>
		/// Stipple pattern of a dash style; a custom style is drawn solid.
		/// </summary>
		internal static ushort GetStipplePattern(DashStyle style)
		{
			switch (style)
			{
				case DashStyle.Dash:
					return DashPattern;
				case DashStyle.Dot:
					return DotPattern;
				case DashStyle.DashDot:
					return DashDotPattern;
				case DashStyle.DashDotDot:
					return DashDotDotPattern;
				default:
					return SolidPattern;
			}
		}

		public override void Copy(IObject source)
		{
			base.Copy(source);

			LineAttribute src = (LineAttribute) source;
			lineWidth = src.lineWidth;
			lineColor = src.lineColor;
			lineStyle = src.lineStyle;
			showVertex = src.showVertex;
			vertexAttribute.Copy(src.vertexAttribute);
			useLineColor = src.useLineColor;
			blendTransparency = src.blendTransparency;
			useColorTable = src.useColorTable;
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			// The field order must match Restore.
			SaveBlock block = new SaveBlock(bw, FormatVersion, "LineAttribute");
			bw.Write(lineWidth);
			GBinaryWriter.Write(lineColor, bw);
			bw.Write((int) lineStyle);
			bw.Write(showVertex);
			vertexAttribute.Save(bw);
			bw.Write(useLineColor);
			bw.Write(blendTransparency);
			bw.Write(useColorTable);
			block.SaveFooter(bw);
		}

		public override void Restore(BinaryReader br)
		{
			base.Restore(br);

			RestoreBlock block = new RestoreBlock(br, FormatVersion, "LineAttribute");
			lineWidth = br.ReadInt32();
			lineColor = GBinaryReader.ReadColor(br);
			lineStyle = (DashStyle) br.ReadInt32();
			showVertex = br.ReadBoolean();
			vertexAttribute.Restore(br);
			useLineColor = br.ReadBoolean();
			blendTransparency = br.ReadBoolean();
			useColorTable = br.ReadBoolean();
			block.RestoreFooter(br);
		}

		[Description("The width of line in pixels")]
		public int Width
		{
			get { return lineWidth; }
			set
			{
				if (lineWidth == value)
					return;
				lineWidth = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The color of line")]
		public Color Color
		{
			get { return lineColor; }
			set
			{
				if (lineColor == value)
					return;
				lineColor = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The dash style of line")]
		public DashStyle Style
		{
			get { return lineStyle; }
			set
			{
				if (lineStyle == value)
					return;
				lineStyle = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("Indicates whether the vertices are shown")]
		public bool ShowVertex
		{
			get { return showVertex; }
			set
			{
				if (showVertex == value)
					return;
				showVertex = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The attribute of the vertices")]
		public PointAttribute VertexAttribute
		{
			get { return vertexAttribute; }
		}

		/// <summary>
		/// Whether Render sets the line colour; off when the vertices carry their own colours.
		/// </summary>
		internal bool UseLineColor
		{
			get { return useLineColor; }
			set { useLineColor = value; }
		}

		/// <summary>
		/// Whether the opacity given to Render is applied to the line colour.
		/// </summary>
		internal bool BlendTransparencyMode
		{
			get { return blendTransparency; }
			set { blendTransparency = value; }
		}

		/// <summary>
		/// Whether the line colours come from a colour table instead of the line colour.
		/// </summary>
		internal bool UseColorTable
		{
			get { return useColorTable; }
			set { useColorTable = value; }
		}
	}
}
