using System;
using System.Drawing;

using Graphics3D.OpenGL;

namespace Fenrivia.Graphics3D.Professional.Display
{
	/// <summary>
	/// Builds outline glyphs of a text as OpenGL display lists.
	/// </summary>
	internal class GlyphLoader
	{
		/// <summary>
		/// wglUseFontOutlines format: glyphs made of line segments.
		/// </summary>
		internal const int WGL_FONT_LINES = 0;
		/// <summary>
		/// wglUseFontOutlines format: glyphs made of filled polygons.
		/// </summary>
		internal const int WGL_FONT_POLYGONS = 1;

		/// <summary>
		/// Creates one display list per character of text, in order, from the outlines of font
		/// selected into the device context hdc, and returns the first list; the list of character
		/// k is that value plus k. glyphs receives the metrics of each character.
		/// </summary>
		/// <param name="font">Font of the glyphs</param>
		/// <param name="deviation">Largest chordal deviation from the true outlines</param>
		/// <param name="extrusion">Depth of the glyphs along -Z</param>
		/// <param name="hdc">Device context of the OpenGL window</param>
		/// <param name="text">Characters to build</param>
		/// <param name="filled">Filled polygons when true, outline lines when false</param>
		/// <param name="glyphs">Metrics of each character</param>
		internal static uint CreateOutlineLists(Font font, float deviation, float extrusion, IntPtr hdc, string text, bool filled, out GLYPHMETRICSFLOAT[] glyphs)
		{
			int count = text.Length;
			glyphs = new GLYPHMETRICSFLOAT[count];
			if (count == 0)
				return 0;

			IntPtr hFont = font.ToHfont();
			IntPtr oldFont = windows.GDI32_SelectObject(hdc, hFont);

			uint listBase = GlApi.GenLists(count);
			int format = filled ? WGL_FONT_POLYGONS : WGL_FONT_LINES;
			GLYPHMETRICSFLOAT[] metrics = new GLYPHMETRICSFLOAT[1];

			for (int k = 0; k < count; k++)
			{
				if (wgl.UseFontOutlinesW(hdc, text[k], 1, (int) (listBase + k), deviation, extrusion, format, metrics) == 1)
					glyphs[k] = metrics[0];
			}

			windows.GDI32_SelectObject(hdc, oldFont);
			windows.GDI32_DeleteObject(hFont);

			return listBase;
		}
	}
}
