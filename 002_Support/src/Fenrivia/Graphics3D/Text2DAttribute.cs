using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.IO;

using Graphics3D.OpenGL;

namespace Fenrivia.Graphics3D
{
	/// <summary>
	/// A text drawn flat on the screen (a legend caption or a chart title): the text, whether it
	/// is shown, its font, colour and size.
	/// </summary>
	public class Text2DAttribute : Attribute, IDisposable
	{
		internal const uint FormatVersion = 0;

		internal string text;
		internal bool visible;
		internal Font font;
		internal Color textColor;
		/// <summary>
		/// Font size in points for a viewport 1280 pixels wide; GetFont scales it to the viewport.
		/// </summary>
		internal float size;

		/// <summary>
		/// Default constructor: no text, visible, black 10 point sans serif.
		/// </summary>
		public Text2DAttribute()
		{
			text = "";
			visible = true;
			font = new Font(FontFamily.GenericSansSerif, 10.0f, FontStyle.Regular);
			textColor = Color.Black;
			size = 10.0f;
		}

		/// <summary>
		/// Font for a viewport of the given size in pixels, made from the font family and style at
		/// Size points and scaled to the viewport width.
		/// </summary>
		internal Font GetFont(SizeF viewportSize)
		{
			Font sized = new Font(font.FontFamily, size, font.Style);
			return GLRender.ScaleFontToSize(viewportSize, sized);
		}

		public override void Copy(IObject source)
		{
			base.Copy(source);

			Text2DAttribute src = (Text2DAttribute) source;
			text = src.text;
			visible = src.visible;
			// A copy of its own, since Dispose releases the font.
			font = src.font == null ? null : (Font) src.font.Clone();
			textColor = src.textColor;
			size = src.size;
		}

		public override void Save(BinaryWriter bw)
		{
			base.Save(bw);

			// The field order must match Restore.
			SaveBlock block = new SaveBlock(bw, FormatVersion, "Text2DAttribute");
			bw.Write(text);
			bw.Write(visible);
			GBinaryWriter.Write(font, bw);
			GBinaryWriter.Write(textColor, bw);
			bw.Write(size);
			block.SaveFooter(bw);
		}

		public override void Restore(BinaryReader br)
		{
			base.Restore(br);

			RestoreBlock block = new RestoreBlock(br, FormatVersion, "Text2DAttribute");
			text = br.ReadString();
			visible = br.ReadBoolean();
			font = GBinaryReader.ReadFont(br);
			textColor = GBinaryReader.ReadColor(br);
			size = br.ReadSingle();
			block.RestoreFooter(br);
		}

		/// <summary>
		/// Releases the font.
		/// </summary>
		public void Dispose()
		{
			if (font != null)
				font.Dispose();
			font = null;
		}

		[Description("The text")]
		public string Text
		{
			get { return text; }
			set
			{
				if (text == value)
					return;
				text = value == null ? "" : value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("Indicates whether the text is shown")]
		public bool Visible
		{
			get { return visible; }
			set
			{
				if (visible == value)
					return;
				visible = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The font of text")]
		public Font Font
		{
			get { return font; }
			set
			{
				if (font == value)
					return;
				font = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The color of text")]
		public Color Color
		{
			get { return textColor; }
			set
			{
				if (textColor == value)
					return;
				textColor = value;
				OnPropertyValueChanged(this, null);
			}
		}

		[Description("The font size in points for a viewport 1280 pixels wide")]
		public float Size
		{
			get { return size; }
			set
			{
				if (size == value)
					return;
				size = value;
				OnPropertyValueChanged(this, null);
			}
		}
	}
}
