/*
 * Writes 3D geometry as DXF text, one group code line followed by one value line, to any
 * TextWriter. A caller writes WriteHeader, then one entity at a time through Write, which hands
 * the writer to the entity's own WriteDXF, then WriteFooter; these calls produce the ENTITIES
 * section and end-of-file marker. The internal Write* helpers each emit one entity record and turn
 * a Color into a palette index through FindNearestColorIndex. That lookup shares a static
 * 256-entry palette that is built on first use and kept for the process lifetime, plus a static
 * default layer name used by helpers that take no layer argument.
 */
using System;
using System.IO;
using System.Drawing;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;

namespace Fenrivia.Graphics3D.IO {

	public class DXFExporter {
		/// <summary>
		/// Layer written under group code 8 by helpers that have no layer parameter; being static,
		/// changing it affects every later record.
		/// </summary>
		internal static string LayerName = "0";
		/// <summary>
		/// Palette table indexed by DXF color number 0..255, filled by InitializePalette; read it
		/// only through GetPaletteColor or FindNearestColorIndex so it is built first.
		/// </summary>
		internal static Color[] PaletteColors = new Color[256];
		internal static bool PaletteInitialized = false;

		/// <summary>
		/// Returns the palette color for a DXF color number, building the palette if needed;
		/// indices above 255 are clamped to 255, so 300 yields the white at 255.
		/// </summary>
		internal static Color GetPaletteColor(int index) {
			InitializePalette();
			if (index > 255) {
				index = 255;
			}
			return PaletteColors[index];
		}

		/// <summary>
		/// Fills the palette once; the flag makes later calls return at once. Order matters: the
		/// tenth-index base hues must be set before the loops that derive the shaded entries from
		/// them.
		/// </summary>
		internal static void InitializePalette() {
			if (PaletteInitialized) {
				return;
			}
			// Entry 0 is black with zero alpha; FindNearestColorIndex ignores alpha, so a pure
			// black input matches this entry with distance 0.
			PaletteColors[  0] = Color.FromArgb(  0,   0,   0,   0);
			PaletteColors[  1] = Color.FromArgb(255,   0,   0);
			PaletteColors[  2] = Color.FromArgb(255, 255,   0);
			PaletteColors[  3] = Color.FromArgb(  0, 255,   0);
			PaletteColors[  4] = Color.FromArgb(  0, 255, 255);
			PaletteColors[  5] = Color.FromArgb(  0,   0, 255);
			PaletteColors[  6] = Color.FromArgb(255,   0, 255);
			PaletteColors[  7] = Color.FromArgb(255, 255, 255);
			PaletteColors[  8] = Color.FromArgb(128, 128, 128);
			PaletteColors[  9] = Color.FromArgb(192, 192, 192);
			// Every tenth index from 10 to 240 holds one fully saturated hue around the color
			// wheel, red through yellow, green, cyan, blue, magenta and back.
			PaletteColors[ 10] = Color.FromArgb(255,   0,   0);
			PaletteColors[ 20] = Color.FromArgb(255,  63,   0);
			PaletteColors[ 30] = Color.FromArgb(255, 127,   0);
			PaletteColors[ 40] = Color.FromArgb(255, 191,   0);
			PaletteColors[ 50] = Color.FromArgb(255, 255,   0);
			PaletteColors[ 60] = Color.FromArgb(191, 255,   0);
			PaletteColors[ 70] = Color.FromArgb(127, 255,   0);
			PaletteColors[ 80] = Color.FromArgb( 63, 255,   0);
			PaletteColors[ 90] = Color.FromArgb(  0, 255,   0);
			PaletteColors[100] = Color.FromArgb(  0, 255,  63);
			PaletteColors[110] = Color.FromArgb(  0, 255, 127);
			PaletteColors[120] = Color.FromArgb(  0, 255, 191);
			PaletteColors[130] = Color.FromArgb(  0, 255, 255);
			PaletteColors[140] = Color.FromArgb(  0, 191, 255);
			PaletteColors[150] = Color.FromArgb(  0, 127, 255);
			PaletteColors[160] = Color.FromArgb(  0,  63, 255);
			PaletteColors[170] = Color.FromArgb(  0,   0, 255);
			PaletteColors[180] = Color.FromArgb( 63,   0, 255);
			PaletteColors[190] = Color.FromArgb(127,   0, 255);
			PaletteColors[200] = Color.FromArgb(191,   0, 255);
			PaletteColors[210] = Color.FromArgb(255,   0, 255);
			PaletteColors[220] = Color.FromArgb(255,   0, 191);
			PaletteColors[230] = Color.FromArgb(255,   0, 127);
			PaletteColors[240] = Color.FromArgb(255,   0,  63);
			// hue 1..24 covers bases 10..240. The even offsets are darker copies of the base,
			// scaled by 0.65, 0.6, 0.5 and 0.35 with truncation; for base 20 (255,63,0), index 22
			// gets (165,40,0) since 255*0.65=165.75 and 63*0.65=40.95.
			for (int hue = 1; hue < 25; hue++) {
				PaletteColors[hue * 10 + 2] = Color.FromArgb((int)(PaletteColors[hue * 10].R * 0.65), (int)(PaletteColors[hue * 10].G * 0.65), (int)(PaletteColors[hue * 10].B * 0.65));
				PaletteColors[hue * 10 + 4] = Color.FromArgb((int)(PaletteColors[hue * 10].R * 0.6), (int)(PaletteColors[hue * 10].G * 0.6), (int)(PaletteColors[hue * 10].B * 0.6));
				PaletteColors[hue * 10 + 6] = Color.FromArgb((int)(PaletteColors[hue * 10].R * 0.5), (int)(PaletteColors[hue * 10].G * 0.5), (int)(PaletteColors[hue * 10].B * 0.5));
				PaletteColors[hue * 10 + 8] = Color.FromArgb((int)(PaletteColors[hue * 10].R * 0.35), (int)(PaletteColors[hue * 10].G * 0.35), (int)(PaletteColors[hue * 10].B * 0.35));
			}
			// Offset 1 of each hue holds a pale tint, mixing the base hue with 127 in each
			// channel.
			PaletteColors[ 11] = Color.FromArgb(255, 127, 127);
			PaletteColors[ 21] = Color.FromArgb(255, 159, 127);
			PaletteColors[ 31] = Color.FromArgb(255, 191, 127);
			PaletteColors[ 41] = Color.FromArgb(255, 223, 127);
			PaletteColors[ 51] = Color.FromArgb(255, 255, 127);
			PaletteColors[ 61] = Color.FromArgb(223, 255, 127);
			PaletteColors[ 71] = Color.FromArgb(191, 255, 127);
			PaletteColors[ 81] = Color.FromArgb(159, 255, 127);
			PaletteColors[ 91] = Color.FromArgb(127, 255, 127);
			PaletteColors[101] = Color.FromArgb(127, 255, 159);
			PaletteColors[111] = Color.FromArgb(127, 255, 191);
			PaletteColors[121] = Color.FromArgb(127, 255, 223);
			PaletteColors[131] = Color.FromArgb(127, 255, 255);
			PaletteColors[141] = Color.FromArgb(127, 223, 255);
			PaletteColors[151] = Color.FromArgb(127, 191, 255);
			PaletteColors[161] = Color.FromArgb(127, 159, 255);
			PaletteColors[171] = Color.FromArgb(127, 127, 255);
			PaletteColors[181] = Color.FromArgb(159, 127, 255);
			PaletteColors[191] = Color.FromArgb(191, 127, 255);
			PaletteColors[201] = Color.FromArgb(223, 127, 255);
			PaletteColors[211] = Color.FromArgb(255, 127, 255);
			PaletteColors[221] = Color.FromArgb(255, 127, 223);
			PaletteColors[231] = Color.FromArgb(255, 127, 191);
			PaletteColors[241] = Color.FromArgb(255, 127, 159);
			// The odd offsets 3, 5, 7, 9 are also scaled from the saturated base at tenth index,
			// not from the pale tint at offset 1; base 20 gives index 23 = (191,47,0) using 0.75.
			for (int hue = 1; hue < 25; hue++) {
				PaletteColors[hue * 10 + 3] = Color.FromArgb((int)(PaletteColors[hue * 10].R * 0.75), (int)(PaletteColors[hue * 10].G * 0.75), (int)(PaletteColors[hue * 10].B * 0.75));
				PaletteColors[hue * 10 + 5] = Color.FromArgb((int)(PaletteColors[hue * 10].R * 0.6), (int)(PaletteColors[hue * 10].G * 0.6), (int)(PaletteColors[hue * 10].B * 0.6));
				PaletteColors[hue * 10 + 7] = Color.FromArgb((int)(PaletteColors[hue * 10].R * 0.5), (int)(PaletteColors[hue * 10].G * 0.5), (int)(PaletteColors[hue * 10].B * 0.5));
				PaletteColors[hue * 10 + 9] = Color.FromArgb((int)(PaletteColors[hue * 10].R * 0.35), (int)(PaletteColors[hue * 10].G * 0.35), (int)(PaletteColors[hue * 10].B * 0.35));
			}
			// Indices 250..255 form a grey ramp from dark grey to white.
			PaletteColors[250] = Color.FromArgb( 51,  51,  51);
			PaletteColors[251] = Color.FromArgb( 91,  91,  91);
			PaletteColors[252] = Color.FromArgb(132, 132, 132);
			PaletteColors[253] = Color.FromArgb(173, 173, 173);
			PaletteColors[254] = Color.FromArgb(214, 214, 214);
			PaletteColors[255] = Color.FromArgb(255, 255, 255);
			PaletteInitialized = true;
		}
	
		/// <summary>
		/// Picks the palette index whose RGB is closest by Euclidean distance, ignoring alpha. The
		/// comparison is strict, so on a tie the lowest index wins: pure red matches both 1 and 10
		/// at distance 0 and returns 1, and pure white returns 7, not 255.
		/// </summary>
		internal static int FindNearestColorIndex(Color color) {
			int index = 7;  // make default item 7
			int count = 0;
			// Starting bound above the largest possible RGB distance, about 441.7 for black
			// against white, so the first palette entry always becomes the first candidate.
			double val = 765;
			InitializePalette();
			foreach (Color c in PaletteColors) {
				int r = color.R - c.R;
				int g = color.G - c.G;
				int b = color.B - c.B;
				double dev = Math.Sqrt(r*r + g*g + b*b);
				if (dev < val) {
					val = dev;
					index = count;
				}
				count ++;
			}
			return index;
		}


		/// <summary>
		/// Opens the ENTITIES section (code 0 SECTION, code 2 name); call once before any entity so
		/// that records land inside the section.
		/// </summary>
		public static void WriteHeader(TextWriter tw) {
			tw.WriteLine("0");
			tw.WriteLine("SECTION");
			tw.WriteLine("2");
			tw.WriteLine("ENTITIES");
		}

		/// <summary>
		/// Closes the section and writes EOF; call once after the last entity, or the file ends
		/// without its terminator.
		/// </summary>
		public static void WriteFooter(TextWriter tw) {
			tw.WriteLine("0");
			tw.WriteLine("ENDSEC");
			tw.WriteLine("0");
			tw.WriteLine("EOF");
		}

		// export entity
		public static void Write(Entity ent, TextWriter tw) {
			// Each entity type decides its own record layout; this method only hands it the
			// writer.
			ent.WriteDXF(tw);
		}

		/// <summary>
		/// POINT record: code 8 layer, code 62 color number, codes 10/20/30 position.
		/// </summary>
		internal static void WritePointEntity(
				Vector3f p,
				Color col,
				TextWriter tw) {
			tw.WriteLine("0");
			tw.WriteLine("POINT");
			tw.WriteLine("8");
			tw.WriteLine(DXFExporter.LayerName);
			tw.WriteLine("62");
			tw.WriteLine(DXFExporter.FindNearestColorIndex(col));
			tw.WriteLine("10");
			tw.WriteLine(p.X);
			tw.WriteLine("20");
			tw.WriteLine(p.Y);
			tw.WriteLine("30");
			tw.WriteLine(p.Z);
		}

		/// <summary>
		/// LINE record with start point under codes 10/20/30 and end point under 11/21/31, on the
		/// shared default layer.
		/// </summary>
		internal static void WriteLineEntity(
				Vector3f p0, Vector3f p1, 
				Color col,
				TextWriter tw) {
			tw.WriteLine("0");
			tw.WriteLine("LINE");
			tw.WriteLine("8");
			tw.WriteLine(DXFExporter.LayerName);
			tw.WriteLine("62");
			tw.WriteLine(DXFExporter.FindNearestColorIndex(col));
			tw.WriteLine("10");
			tw.WriteLine(p0.X);
			tw.WriteLine("20");
			tw.WriteLine(p0.Y);
			tw.WriteLine("30");
			tw.WriteLine(p0.Z);
			tw.WriteLine("11");
			tw.WriteLine(p1.X);
			tw.WriteLine("21");
			tw.WriteLine(p1.Y);
			tw.WriteLine("31");
			tw.WriteLine(p1.Z);
		}

		/// <summary>
		/// Writes a CIRCLE record whose radius is xRad under code 40; yRad and z go out under codes
		/// 41 and 42 as given, and nor goes out as the extrusion direction under 210/220/230.
		/// </summary>
		internal static void WriteArcEntity(
				Vector3f center, float xRad, float yRad, float z,
				Vector3f nor,
				Color col,
				TextWriter tw) {
			tw.WriteLine("0");
			tw.WriteLine("CIRCLE");
			tw.WriteLine("8");
			tw.WriteLine(DXFExporter.LayerName);
			tw.WriteLine("62");
			tw.WriteLine(DXFExporter.FindNearestColorIndex(col));
			tw.WriteLine("10");
			tw.WriteLine(center.X);
			tw.WriteLine("20");
			tw.WriteLine(center.Y);
			tw.WriteLine("30");
			tw.WriteLine(center.Z);
			tw.WriteLine("40");
			tw.WriteLine(xRad);
			tw.WriteLine("41");
			tw.WriteLine(yRad);
			tw.WriteLine("42");
			tw.WriteLine(z);
			tw.WriteLine("210");
			tw.WriteLine(nor.X);
			tw.WriteLine("220");
			tw.WriteLine(nor.Y);
			tw.WriteLine("230");
			tw.WriteLine(nor.Z);
		}

		/// <summary>
		/// TEXT record: insertion point, height under code 40 and the string under code 1. The
		/// layer is written exactly as passed, with no fallback for null or blank.
		/// </summary>
		internal static void WriteTextEntity(
				string text, Vector3f tp, Color col, float height, string layer,
				TextWriter tw) {
			tw.WriteLine("0");
			tw.WriteLine("TEXT");
			tw.WriteLine("8");
			tw.WriteLine(layer);
			tw.WriteLine("62");
			tw.WriteLine(DXFExporter.FindNearestColorIndex(col));
			tw.WriteLine("10");
			tw.WriteLine(tp.X);
			tw.WriteLine("20");
			tw.WriteLine(tp.Y);
			tw.WriteLine("30");
			tw.WriteLine(tp.Z);
			tw.WriteLine("40");
			tw.WriteLine(height.ToString());
			tw.WriteLine("1");
			tw.WriteLine(text);
		}

		/// <summary>
		/// CIRCLE record with a single radius and extrusion direction, on the default layer.
		/// </summary>
		internal static void WriteThickPointEntity(
				Vector3f center, float rad, Vector3f nor, Color col,
				TextWriter tw) {
			tw.WriteLine("0");
			tw.WriteLine("CIRCLE");
			tw.WriteLine("8");
			tw.WriteLine(DXFExporter.LayerName);
			tw.WriteLine("62");
			tw.WriteLine(DXFExporter.FindNearestColorIndex(col));
			tw.WriteLine("10");
			tw.WriteLine(center.X);
			tw.WriteLine("20");
			tw.WriteLine(center.Y);
			tw.WriteLine("30");
			tw.WriteLine(center.Z);
			tw.WriteLine("40");
			tw.WriteLine(rad);
			tw.WriteLine("210");
			tw.WriteLine(nor.X);
			tw.WriteLine("220");
			tw.WriteLine(nor.Y);
			tw.WriteLine("230");
			tw.WriteLine(nor.Z);
		}

		/// <summary>
		/// 3DFACE record from four explicit corners under codes 10..13, 20..23 and 30..33.
		/// </summary>
		internal static void WriteFace3D(
				Vector3f p0, Vector3f p1, Vector3f p2, Vector3f p3,
				Color col,
				TextWriter tw) {
			tw.WriteLine("0");
			tw.WriteLine("3DFACE");
			tw.WriteLine("8");
			tw.WriteLine(DXFExporter.LayerName);
			tw.WriteLine("62");
			tw.WriteLine(DXFExporter.FindNearestColorIndex(col));
			tw.WriteLine("10");
			tw.WriteLine(p0.X);
			tw.WriteLine("20");
			tw.WriteLine(p0.Y);
			tw.WriteLine("30");
			tw.WriteLine(p0.Z);
			tw.WriteLine("11");
			tw.WriteLine(p1.X);
			tw.WriteLine("21");
			tw.WriteLine(p1.Y);
			tw.WriteLine("31");
			tw.WriteLine(p1.Z);
			tw.WriteLine("12");
			tw.WriteLine(p2.X);
			tw.WriteLine("22");
			tw.WriteLine(p2.Y);
			tw.WriteLine("32");
			tw.WriteLine(p2.Z);
			tw.WriteLine("13");
			tw.WriteLine(p3.X);
			tw.WriteLine("23");
			tw.WriteLine(p3.Y);
			tw.WriteLine("33");
			tw.WriteLine(p3.Z);
		}

		/// <summary>
		/// 3DFACE from an array of at least three points. A triangle is written with its third
		/// point repeated as the fourth corner, the usual DXF form of a three-sided face; points
		/// past index 3 are not written.
		/// </summary>
		internal static void WriteFaceVertices(
				Vector3f[] p, Color col,
				TextWriter tw) {
			tw.WriteLine("0");
			tw.WriteLine("3DFACE");
			tw.WriteLine("8");
			tw.WriteLine(DXFExporter.LayerName);
			tw.WriteLine("62");
			tw.WriteLine(DXFExporter.FindNearestColorIndex(col));
			tw.WriteLine("10");
			tw.WriteLine(p[0].X);
			tw.WriteLine("20");
			tw.WriteLine(p[0].Y);
			tw.WriteLine("30");
			tw.WriteLine(p[0].Z);
			tw.WriteLine("11");
			tw.WriteLine(p[1].X);
			tw.WriteLine("21");
			tw.WriteLine(p[1].Y);
			tw.WriteLine("31");
			tw.WriteLine(p[1].Z);
			tw.WriteLine("12");
			tw.WriteLine(p[2].X);
			tw.WriteLine("22");
			tw.WriteLine(p[2].Y);
			tw.WriteLine("32");
			tw.WriteLine(p[2].Z);
			if (p.Length > 3) {
				tw.WriteLine("13");
				tw.WriteLine(p[3].X);
				tw.WriteLine("23");
				tw.WriteLine(p[3].Y);
				tw.WriteLine("33");
				tw.WriteLine(p[3].Z);
			} else {
				tw.WriteLine("13");
				tw.WriteLine(p[2].X);
				tw.WriteLine("23");
				tw.WriteLine(p[2].Y);
				tw.WriteLine("33");
				tw.WriteLine(p[2].Z);
			}
		}

		/// <summary>
		/// Same face layout as WriteFaceVertices but on a chosen layer; a null, empty or
		/// whitespace-only name falls back to layer "0".
		/// </summary>
		internal static void WriteNamedFace(
				Vector3f[] p, Color col, string layer,
				TextWriter tw) {
			if (layer == null || layer.Trim() == "") {
				layer = "0";
			}
			tw.WriteLine("0");
			tw.WriteLine("3DFACE");
			tw.WriteLine("8");
			tw.WriteLine(layer);
			tw.WriteLine("62");
			tw.WriteLine(DXFExporter.FindNearestColorIndex(col));
			tw.WriteLine("10");
			tw.WriteLine(p[0].X);
			tw.WriteLine("20");
			tw.WriteLine(p[0].Y);
			tw.WriteLine("30");
			tw.WriteLine(p[0].Z);
			tw.WriteLine("11");
			tw.WriteLine(p[1].X);
			tw.WriteLine("21");
			tw.WriteLine(p[1].Y);
			tw.WriteLine("31");
			tw.WriteLine(p[1].Z);
			tw.WriteLine("12");
			tw.WriteLine(p[2].X);
			tw.WriteLine("22");
			tw.WriteLine(p[2].Y);
			tw.WriteLine("32");
			tw.WriteLine(p[2].Z);
			if (p.Length > 3) {
				tw.WriteLine("13");
				tw.WriteLine(p[3].X);
				tw.WriteLine("23");
				tw.WriteLine(p[3].Y);
				tw.WriteLine("33");
				tw.WriteLine(p[3].Z);
			} else {
				tw.WriteLine("13");
				tw.WriteLine(p[2].X);
				tw.WriteLine("23");
				tw.WriteLine(p[2].Y);
				tw.WriteLine("33");
				tw.WriteLine(p[2].Z);
			}
		}

		/// <summary>
		/// LINE record like WriteLineEntity but taking Vector3 points and an explicit layer,
		/// written as passed.
		/// </summary>
		internal static void WriteDoubleLineEntity(
				Vector3 p0, Vector3 p1, 
				Color col, string layer,
				TextWriter tw) {
			tw.WriteLine("0");
			tw.WriteLine("LINE");
			tw.WriteLine("8");
			tw.WriteLine(layer);
			tw.WriteLine("62");
			tw.WriteLine(DXFExporter.FindNearestColorIndex(col));
			tw.WriteLine("10");
			tw.WriteLine(p0.X);
			tw.WriteLine("20");
			tw.WriteLine(p0.Y);
			tw.WriteLine("30");
			tw.WriteLine(p0.Z);
			tw.WriteLine("11");
			tw.WriteLine(p1.X);
			tw.WriteLine("21");
			tw.WriteLine(p1.Y);
			tw.WriteLine("31");
			tw.WriteLine(p1.Z);
		}

		/// <summary>
		/// POLYLINE record: code 66 with value 1 flags that VERTEX records follow, and SEQEND
		/// closes the sequence. Vertex records carry only coordinates, no layer or color; an empty
		/// array yields just the header and SEQEND.
		/// </summary>
		internal static void WritePolylineEntity(
				Vector3[] p, Color col, string layer,
				TextWriter tw) {
			tw.WriteLine("0");
			tw.WriteLine("POLYLINE");
			tw.WriteLine("8");
			tw.WriteLine(layer);
			tw.WriteLine("62");
			tw.WriteLine(DXFExporter.FindNearestColorIndex(col));
			tw.WriteLine("66");
			tw.WriteLine("1");
			for (int i=0; i<p.Length; i++) {
				tw.WriteLine("0");
				tw.WriteLine("VERTEX");
				tw.WriteLine("10");
				tw.WriteLine(p[i].X);
				tw.WriteLine("20");
				tw.WriteLine(p[i].Y);
				tw.WriteLine("30");
				tw.WriteLine(p[i].Z);
			}
			tw.WriteLine("0");
			tw.WriteLine("SEQEND");
		}

		/// <summary>
		/// POINT record like WritePointEntity but on the given layer instead of the shared default.
		/// </summary>
		internal static void WriteNamedPoint(
				Vector3f p,
				Color col, string layer,
				TextWriter tw) {
			tw.WriteLine("0");
			tw.WriteLine("POINT");
			tw.WriteLine("8");
			tw.WriteLine(layer);
			tw.WriteLine("62");
			tw.WriteLine(DXFExporter.FindNearestColorIndex(col));
			tw.WriteLine("10");
			tw.WriteLine(p.X);
			tw.WriteLine("20");
			tw.WriteLine(p.Y);
			tw.WriteLine("30");
			tw.WriteLine(p.Z);
		}

	}
}
