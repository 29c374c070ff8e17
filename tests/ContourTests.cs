using System.Drawing;
using System.Linq;
using Fenrivia.Graphics3D;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Graphics3D.OpenGL;
using Xunit;

// Colour ramps, the contour's value-to-colour rule and the colours contoured entities
// get from their values. A Contour keeps its colour table in a GL texture, so these tests need
// a current context.
public class ContourTests
{
    static int Rgb(Color c) { return c.ToArgb() & 0xFFFFFF; }

    // The contour's 1D colour texture as GL holds it, one colour per texel.
    static Color[] Texels(Contour contour)
    {
        var bytes = new byte[contour.ColorCount * 4];
        GlApi.BindTexture(GlApi.GL_TEXTURE_1D, contour.GlListValue);
        GlApi.GetTexImage(GlApi.GL_TEXTURE_1D, 0, 0x1908 /* GL_RGBA */, 0x1401 /* GL_UNSIGNED_BYTE */, bytes);
        return Enumerable.Range(0, contour.ColorCount).Select(i => Color.FromArgb(bytes[4 * i], bytes[4 * i + 1], bytes[4 * i + 2])).ToArray();
    }

    [Fact]
    public void RampAndContourMapValuesToColours()
    {
        // Stops blend linearly; outside 0..1 the end colours.
        var rainbow = new ColorRampRainbow();
        Assert.Equal(Rgb(Color.FromArgb(0, 128, 255)), Rgb(rainbow.GetColor(0.125f)));
        Assert.Equal(Rgb(Color.Red), Rgb(rainbow.GetColor(2f)));

        using (new GlWindow())
        {
            var contour = new Contour { Minimum = 10, Maximum = 20, Intervals = 4 };
            // Interval k of the range takes the ramp at k / (intervals - 1), above the range the
            // above colour; reversed, the ramp runs the other way.
            Assert.Equal(Rgb(rainbow.GetColor(1f / 3)), Rgb(contour.GetColor(13)));
            Assert.Equal(Rgb(rainbow.GetColor(2f / 3)), Rgb(contour.GetColor(16)));
            Assert.Equal(Rgb(rainbow.GetColor(1f)), Rgb(contour.GetColor(19)));
            Assert.Equal(Rgb(Color.Red), Rgb(contour.GetColor(25)));
            contour.Reversed = true;
            Assert.Equal(Rgb(rainbow.GetColor(1f / 3)), Rgb(contour.GetColor(16)));
            contour.SetColorRamp(1);
            Assert.Equal(Rgb(new ColorRampGray().GetColor(1f / 3)), Rgb(contour.GetColor(16)));

            // A registered ramp, saved and restored into a new contour, is still the one chosen.
            var ramp = new ColorRamp();
            ramp.AddStop(0, Color.Black);
            ramp.AddStop(1, Color.Lime);
            contour.RegisterColorRamp(ramp);
            contour.SetColorRamp(2);
            var ms = new System.IO.MemoryStream();
            contour.Save(new System.IO.BinaryWriter(ms));
            ms.Position = 0;
            var back = new Contour();
            back.Restore(new System.IO.BinaryReader(ms));
            Assert.Equal(3, back.m_ColorRamps.Count);
            Assert.Equal(Rgb(ramp.GetColor(1f / 3)), Rgb(back.GetColor(16)));
            // So is it in a copy.
            var copy = new Contour();
            copy.Copy(contour);
            Assert.Equal(3, copy.m_ColorRamps.Count);
            Assert.Equal(Rgb(ramp.GetColor(1f / 3)), Rgb(copy.GetColor(16)));
            copy.Dispose();
            back.Dispose();
            contour.Dispose();
        }
    }

    // A 3D grid keeps the values it is filled with: a sample fills its own cell and, with no
    // other samples, the cells around it.
    [Fact]
    public void Grid3dFillsCellsFromSamples()
    {
        using (new GlWindow())
        {
            var grid = new Fenrivia.Graphics3D.Professional.Display.DisplayGrid3d();
            grid.Create(1, new Vector3(0, 0, 0), new Vector3(1, 0, 0), 2, new Vector3(0, 1, 0), 2, new Vector3(0, 0, 1), 2, 1);
            grid.Fill(0, new[] { new Vector3(0.5, 0.5, 0.5) }, new double[] { 7 });
            Assert.Equal(7, grid.Cells[1, 1, 1].GetValue(0), 4);
            Assert.Equal(7, grid.Cells[2, 2, 2].GetValue(0), 4);
            // A sample outside the grid is skipped with its value.
            grid.Fill(new[] { new Vector3(5, 5, 5), new Vector3(0.5, 0.5, 0.5) }, new double[] { 99, 7 });
            Assert.Equal(7, grid.Cells[1, 1, 1].GetValue(0), 4);

            // The planes take a new polygon style; a copy of the grid takes its own contour's
            // settings.
            var style = new PolygonAttribute();
            grid.PolygonAttribute = style;
            Assert.Same(style, grid.PlaneUPolygons.PolygonAttribute);
            grid.GetContour().Intervals = 3;
            var copy = new Fenrivia.Graphics3D.Professional.Display.DisplayGrid3d();
            copy.Copy(grid);
            Assert.Equal(3, copy.GetContour().Intervals);
        }
    }

    // A contoured mesh colours its vertices by their values through the contour's texture: its
    // display gives each vertex a texture coordinate, and the texel there is the vertex colour.
    // The lowest value gets the ramp's start, the highest its end.
    [Fact]
    public void TriMeshWithContourColoursVerticesByValue()
    {
        using (new GlWindow())
        {
            var mesh = new TriMeshWithContour { ShowContour = true };
            mesh.AddVertex(new Vector3(0, 0, 0), 10);
            mesh.AddVertex(new Vector3(1, 0, 0), 15);
            mesh.AddVertex(new Vector3(0, 1, 0), 20);
            mesh.AddTriangle(0, 1, 2);
            mesh.Contour.MinimumAuto = true;
            mesh.Contour.MaximumAuto = true;
            mesh.Contour.Intervals = 4;
            mesh.UpdateView(null);
            mesh.PolygonDisplay.UpdateContourColors();

            Color[] texels = Texels(mesh.Contour);
            Color[] vertexColors = Enumerable.Range(0, 3)
                .Select(i => texels[(int)(mesh.PolygonDisplay.GetScalar(i) * texels.Length)]).ToArray();
            var rainbow = new ColorRampRainbow();
            Assert.Equal(new[] { rainbow.GetColor(0f), rainbow.GetColor(1f / 3), rainbow.GetColor(1f) }.Select(Rgb), vertexColors.Select(Rgb));
        }
    }

    // Points with contour take the contour's colour of each value directly.
    [Fact]
    public void PointsWithContourColoursPointsByValue()
    {
        using (new GlWindow())
        {
            var points = new PointsWithContour();
            points.AddPoint(new Vector3(0, 0, 0), 13);
            points.AddPoint(new Vector3(1, 0, 0), 16);
            points.AddPoint(new Vector3(2, 0, 0), 25);
            points.UpdateView(null);
            var display = points.ChildList.OfType<Fenrivia.Graphics3D.Professional.Display.DisplayPointsWithContour>().Single();
            points.Contour.Minimum = 10;
            points.Contour.Maximum = 20;
            points.Contour.Intervals = 4;
            display.ApplyContourColors(255);
            var rainbow = new ColorRampRainbow();
            Assert.Equal(new[] { rainbow.GetColor(1f / 3), rainbow.GetColor(2f / 3), Color.Red }.Select(Rgb),
                Enumerable.Range(0, 3).Select(i => Rgb(display.ColorData.Array[i].ToColor())));
        }
    }
}
