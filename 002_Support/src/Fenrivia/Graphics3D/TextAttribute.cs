/*
 * Holds the settings for drawing a text label and moves them between instances and the binary save
 * format. Copy takes every setting from another TextAttribute, and Save and Restore write and read
 * them, after the base class's data, inside one SaveBlock named "TextAttribute" that holds the
 * border's own saved record. Each public setter raises OnPropertyValueChanged only when the value
 * really changes. The internal alias properties forward to those setters, but ShowBorder sets its
 * field directly and raises nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.IO;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// How a text label is drawn: font and font mode, colour, height in model units, line spacing,
	/// alignment, orientation, and an optional background box with a border.
	/// </summary>
	public class TextAttribute : Attribute
	{
		/// <summary>
		/// Written into the block header. RestoreBlock keeps the stored version without comparing
		/// it to this one, and a reader learns which version it got from RestoredVersion.
		/// </summary>
		internal const uint FormatVersion = 0;

		/// <summary>
		/// The Font object is shared by reference: the setter and Copy store the instance they are
		/// given, and this class never disposes it.
		/// </summary>
		internal Font font;
		internal TextAttributeFontMode fontMode;
		internal bool facingFront;
		internal bool frontMost;
		internal Color textColor;
		internal float height;
		internal float thickness;
		internal float lineSpacing;
		internal float widthFactor;
		/// <summary>
		/// Read-only from outside. Within this class it changes only in the constructor, Copy and
		/// Restore.
		/// </summary>
		internal float glyphDeviation;
		/// <summary>
		/// Saved as a plain Single, so float.MaxValue (no wrapping) survives a save and restore
		/// unchanged.
		/// </summary>
		internal float maxLineWidth;
		internal TextHorizontalAlignment horizontalAlignment;
		internal TextVerticalAlignment verticalAlignment;
		internal TextDepthAlignment depthAlignment;
		/// <summary>
		/// Direction of the text line when the text does not face the viewer.
		/// </summary>
		internal Vector3f xAxis;
		/// <summary>
		/// Up direction of the text when the text does not face the viewer.
		/// </summary>
		internal Vector3f yAxis;
		internal bool showBackground;
		internal Color backgroundColor;
		internal bool showBorder;
		/// <summary>
		/// Created once in the constructor. Copy and Restore fill this instance in place and never
		/// replace it, so it is never null here.
		/// </summary>
		internal LineAttribute borderLine;

		/// <summary>
		/// Default constructor: black bitmap text one unit high, drawn in front and facing the
		/// viewer, without background.
		/// </summary>
		public TextAttribute()
		{
			font = new Font(FontFamily.GenericSansSerif, 10.0f, FontStyle.Regular);
			fontMode = TextAttributeFontMode.Bitmap;
			facingFront = true;
			frontMost = true;
			textColor = Color.Black;
			height = 1.0f;
			thickness = 0.0f;
			lineSpacing = 0.2f;
			widthFactor = 1.0f;
			// Zero lets wglUseFontOutlines use its default chordal deviation.
			glyphDeviation = 0.0f;
			// No wrapping unless a width is set.
			maxLineWidth = float.MaxValue;
			horizontalAlignment = TextHorizontalAlignment.Left;
			verticalAlignment = TextVerticalAlignment.Bottom;
			depthAlignment = TextDepthAlignment.Front;
			xAxis = new Vector3f(1.0f, 0.0f, 0.0f);
			yAxis = new Vector3f(0.0f, 1.0f, 0.0f);
			showBackground = false;
			backgroundColor = Color.White;
			showBorder = false;
			borderLine = new LineAttribute();
		}

		/// <summary>
		/// The cast throws InvalidCastException when source is not a TextAttribute. It runs only
		/// after base.Copy has already copied the base part.
		/// </summary>
		public override void Copy(IObject source)
		{
			base.Copy(source);

			TextAttribute src = (TextAttribute) source;
			// After this line both attributes hold the same Font instance, not two copies.
			font = src.font;
			fontMode = src.fontMode;
			facingFront = src.facingFront;
			frontMost = src.frontMost;
			textColor = src.textColor;
			height = src.height;
			thickness = src.thickness;
			lineSpacing = src.lineSpacing;
			widthFactor = src.widthFactor;
			glyphDeviation = src.glyphDeviation;
			maxLineWidth = src.maxLineWidth;
			horizontalAlignment = src.horizontalAlignment;
			verticalAlignment = src.verticalAlignment;
			depthAlignment = src.depthAlignment;
			// Each axis is rebuilt from its three components, so the copy never holds the source's
			// vector object.
			xAxis = new Vector3f(src.xAxis.X, src.xAxis.Y, src.xAxis.Z);
			yAxis = new Vector3f(src.yAxis.X, src.yAxis.Y, src.yAxis.Z);
			showBackground = src.showBackground;
			backgroundColor = src.backgroundColor;
			showBorder = src.showBorder;
			// Copies into this attribute's own LineAttribute, so the two border lines stay
			// separate objects.
			borderLine.Copy(src.borderLine);
		}

		public override void Save(BinaryWriter bw)
		{
			// The base class's data comes before this block and sits outside it, so RestoreBlock's
			// size check covers only the fields below.
			base.Save(bw);

			// The field order must match Restore.
			SaveBlock block = new SaveBlock(bw, FormatVersion, "TextAttribute");
			GBinaryWriter.Write(font, bw);
			// Enums are stored as their Int32 values. Renumbering a member of these enums would
			// change how existing files read back.
			bw.Write((int) fontMode);
			bw.Write(facingFront);
			bw.Write(frontMost);
			GBinaryWriter.Write(textColor, bw);
			bw.Write(height);
			bw.Write(thickness);
			bw.Write(lineSpacing);
			bw.Write(widthFactor);
			bw.Write(glyphDeviation);
			bw.Write(maxLineWidth);
			bw.Write((int) horizontalAlignment);
			bw.Write((int) verticalAlignment);
			bw.Write((int) depthAlignment);
			WriteVector(xAxis, bw);
			WriteVector(yAxis, bw);
			bw.Write(showBackground);
			GBinaryWriter.Write(backgroundColor, bw);
			bw.Write(showBorder);
			// Writes a complete block of its own, nested inside this one. Its length is included
			// in the size that SaveFooter fills in.
			borderLine.Save(bw);
			// Any field added later has to be written before this footer. If an older file lacks
			// it, reading it would go past the block's end, and RestoreFooter throws
			// InvalidDataException for that when the stream records the block's size.
			block.SaveFooter(bw);
		}

		public override void Restore(BinaryReader br)
		{
			base.Restore(br);

			// Throws InvalidDataException if the next block in the stream is not named
			// "TextAttribute", for example when Save and Restore fall out of step.
			RestoreBlock block = new RestoreBlock(br, FormatVersion, "TextAttribute");
			font = GBinaryReader.ReadFont(br);
			// The cast does not check the value, so an integer that matches no member still
			// becomes an enum value.
			fontMode = (TextAttributeFontMode) br.ReadInt32();
			facingFront = br.ReadBoolean();
			frontMost = br.ReadBoolean();
			textColor = GBinaryReader.ReadColor(br);
			height = br.ReadSingle();
			thickness = br.ReadSingle();
			lineSpacing = br.ReadSingle();
			widthFactor = br.ReadSingle();
			glyphDeviation = br.ReadSingle();
			maxLineWidth = br.ReadSingle();
			horizontalAlignment = (TextHorizontalAlignment) br.ReadInt32();
			verticalAlignment = (TextVerticalAlignment) br.ReadInt32();
			depthAlignment = (TextDepthAlignment) br.ReadInt32();
			xAxis = ReadVector(br);
			yAxis = ReadVector(br);
			showBackground = br.ReadBoolean();
			backgroundColor = GBinaryReader.ReadColor(br);
			showBorder = br.ReadBoolean();
			borderLine.Restore(br);
			// Skips any trailing fields that a newer writer added, then checks the closing name.
			block.RestoreFooter(br);
		}

		/// <summary>
		/// Writes three Singles, 12 bytes, in the order X, Y, Z, which ReadVector reads back in the
		/// same order.
		/// </summary>
		internal static void WriteVector(Vector3f v, BinaryWriter bw)
		{
			bw.Write(v.X);
			bw.Write(v.Y);
			bw.Write(v.Z);
		}

		/// <summary>
		/// The components are read into locals one by one, so the X, Y, Z stream order is plain to
		/// see.
		/// </summary>
		internal static Vector3f ReadVector(BinaryReader br)
		{
			float x = br.ReadSingle();
			float y = br.ReadSingle();
			float z = br.ReadSingle();
			return new Vector3f(x, y, z);
		}

		#region Properties

		[Description("The font of text")]
		public Font Font
		{
			get { return font; }
			// Font does not overload ==, so this compares references. Assigning an equal but
			// different Font object still raises the change event.
			set
			{
				if (font == value)
					return;
				font = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("How the glyphs are made: bitmap, transformed bitmap or polygon")]
		public TextAttributeFontMode FontMode
		{
			get { return fontMode; }
			set
			{
				if (fontMode == value)
					return;
				fontMode = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("Indicates whether the text always faces the viewer")]
		public bool FacingFront
		{
			get { return facingFront; }
			set
			{
				if (facingFront == value)
					return;
				facingFront = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("Indicates whether the text is drawn in front of everything")]
		public bool FrontMost
		{
			get { return frontMost; }
			set
			{
				if (frontMost == value)
					return;
				frontMost = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The color of text")]
		public Color Color
		{
			get { return textColor; }
			set
			{
				// Color's == also compares whether a colour is named. So setting Color.Red over
				// Color.FromArgb(255, 0, 0) counts as a change and raises the event, even though
				// the ARGB value is the same.
				if (textColor == value)
					return;
				textColor = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The height of text in model units")]
		public float Height
		{
			get { return height; }
			set
			{
				// Because NaN never equals itself, assigning NaN raises the event every time, even
				// when the field already holds NaN.
				if (height == value)
					return;
				height = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The depth of polygon glyphs")]
		public float Thickness
		{
			get { return thickness; }
			set
			{
				if (thickness == value)
					return;
				thickness = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The gap between lines as a fraction of the line height")]
		public float LineSpacing
		{
			get { return lineSpacing; }
			set
			{
				if (lineSpacing == value)
					return;
				lineSpacing = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The horizontal stretch of text")]
		public float WidthFactor
		{
			get { return widthFactor; }
			set
			{
				if (widthFactor == value)
					return;
				widthFactor = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The horizontal alignment of text")]
		public TextHorizontalAlignment HorizontalAlignment
		{
			get { return horizontalAlignment; }
			set
			{
				if (horizontalAlignment == value)
					return;
				horizontalAlignment = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The vertical alignment of text")]
		public TextVerticalAlignment VerticalAlignment
		{
			get { return verticalAlignment; }
			set
			{
				if (verticalAlignment == value)
					return;
				verticalAlignment = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The depth alignment of polygon glyphs")]
		public TextDepthAlignment DepthAlignment
		{
			get { return depthAlignment; }
			set
			{
				if (depthAlignment == value)
					return;
				depthAlignment = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("Indicates whether a background box is drawn behind the text")]
		public bool ShowBackground
		{
			get { return showBackground; }
			set
			{
				if (showBackground == value)
					return;
				showBackground = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The color of the background box")]
		public Color BackgroundColor
		{
			get { return backgroundColor; }
			set
			{
				if (backgroundColor == value)
					return;
				backgroundColor = value;
				OnPropertyValueChanged(this, null);
			}
		}

		/// <summary>
		/// Whether the background box gets a border.
		/// </summary>
		internal bool ShowBorder
		{
			get { return showBorder; }
			// Unlike the public setters, this one raises no OnPropertyValueChanged, so listeners
			// are not told when the border is switched.
			set { showBorder = value; }
		}

		/// <summary>
		/// Line attribute of the background box's frame.
		/// </summary>
		internal LineAttribute BorderLine
		{
			get { return borderLine; }
		}

		/// <summary>
		/// Chordal deviation of polygon glyphs.
		/// </summary>
		internal float GlyphDeviation
		{
			get { return glyphDeviation; }
		}

		/// <summary>
		/// Direction of the text line when the text does not face the viewer.
		/// </summary>
		internal Vector3f XAxis
		{
			get { return xAxis; }
		}

		/// <summary>
		/// Up direction of the text when the text does not face the viewer.
		/// </summary>
		internal Vector3f YAxis
		{
			get { return yAxis; }
		}

		#endregion

		#region Other names of the same settings

		/// <summary>
		/// Same as ShowBackground.
		/// </summary>
		internal bool FillBackground
		{
			// Goes through ShowBackground, so this alias also raises the change event when the
			// value differs.
			get { return ShowBackground; }
			set { ShowBackground = value; }
		}

		/// <summary>
		/// Same as BackgroundColor.
		/// </summary>
		internal Color FillColor
		{
			get { return BackgroundColor; }
			set { BackgroundColor = value; }
		}

		/// <summary>
		/// Same as BackgroundColor.
		/// </summary>
		internal Color BackColor
		{
			get { return BackgroundColor; }
			set { BackgroundColor = value; }
		}

		/// <summary>
		/// Same as XAxis.
		/// </summary>
		internal Vector3f RotatedAngle
		{
			// Returns the same vector as XAxis. Like the other axis aliases here, it has no
			// setter.
			get { return xAxis; }
		}

		/// <summary>
		/// Same as YAxis.
		/// </summary>
		internal Vector3f RotatedDirection
		{
			get { return yAxis; }
		}

		/// <summary>
		/// Widest line, in model units, before text is wrapped.
		/// </summary>
		internal float MaxLineWidth
		{
			get { return maxLineWidth; }
		}

		#endregion
	}
}
