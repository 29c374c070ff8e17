using System;
using System.Drawing;

using Fenrivia.Graphics3D;

namespace Support
{
	/// <summary>
	/// Pixel measures of a font for drawing labels: line height, the empty space above the glyphs
	/// when GDI+ draws a string, and string widths and bounds.
	/// </summary>
	internal class TextMeasure
	{
		internal Font font;

		/// <summary>
		/// Height of one line of glyphs in pixels, from the top of the highest glyph to the bottom
		/// of the lowest.
		/// </summary>
		internal int ascent_;

		/// <summary>
		/// Space in pixels between the top of a string drawn by GDI+ and the top of its glyphs.
		/// </summary>
		internal float textYOffset_;

		/// <summary>
		/// Measures font as drawn in viewer. The measures are in screen pixels, the same in every
		/// viewport.
		/// </summary>
		internal TextMeasure(Viewport viewer, Font font)
		{
			this.font = font;

			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				FontFamily family = font.FontFamily;
				float emHeight = family.GetEmHeight(font.Style);
				float sizeInPixels = font.SizeInPoints * graphics.DpiY / 72f;
				float scale = sizeInPixels / emHeight;
				float ascent = family.GetCellAscent(font.Style) * scale;
				float descent = family.GetCellDescent(font.Style) * scale;

				// The cell ascent includes the internal leading, which GDI+ leaves empty above
				// the glyphs.
				textYOffset_ = Math.Max(0f, ascent + descent - sizeInPixels);
				ascent_ = Math.Max(1, (int) Math.Ceiling(ascent + descent - textYOffset_));
			}
		}

		/// <summary>
		/// Width in pixels of s drawn by GDI+ with the default string format.
		/// </summary>
		internal float GetStringWidth(string s)
		{
			if (string.IsNullOrEmpty(s))
				return 0f;

			using (Bitmap bitmap = new Bitmap(1, 1))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				return graphics.MeasureString(s, font).Width;
			}
		}

		/// <summary>
		/// Bounds in pixels of s as one line: from the left of the string to its width, and from
		/// the top of the glyphs to the line height.
		/// </summary>
		internal RectangleF GetTextSize(string s)
		{
			return new RectangleF(0f, 0f, GetStringWidth(s), ascent_);
		}

		/// <summary>
		/// Same as ascent_.
		/// </summary>
		internal int LineHeight
		{
			get { return ascent_; }
		}

		/// <summary>
		/// Same as textYOffset_.
		/// </summary>
		internal float TopOffset
		{
			get { return textYOffset_; }
		}

		/// <summary>
		/// Same as GetStringWidth.
		/// </summary>
		internal float MeasureWidth(string s)
		{
			return GetStringWidth(s);
		}

		/// <summary>
		/// Same as GetTextSize.
		/// </summary>
		internal RectangleF MeasureBounds(string s)
		{
			return GetTextSize(s);
		}
	}
}
