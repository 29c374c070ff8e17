using System.Drawing;
using System.Linq;
using Fenrivia.Graphics3D;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Professional.Display;
using Xunit;

// The example's edit jobs at the entity level, through the calls Form1 makes once a pick has
// found the entity (the pick itself needs a Viewport, which the hidden table blocks).
public class EntityEditTests
{
    // Two polygons in z = 0: a red triangle and a green quad sharing the edge (1,0)-(1,1).
    static Polygons TwoPolygons()
    {
        var p = new Polygons();
        p.AddPolygon(new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(1, 1, 0) }, Color.Red);
        p.AddPolygon(new[] { new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(2, 1, 0), new Vector3(1, 1, 0) }, Color.Green);
        return p;
    }

    // The RGB of each display vertex, to compare with Rgb(expected colours).
    static int[] DisplayColors(DisplayBasePolygons d)
    {
        return Enumerable.Range(0, d.VertexCount).Select(i => d.ColorData.Array[i].ToColor().ToArgb() & 0xFFFFFF).ToArray();
    }

    static int[] Rgb(params Color[] colors)
    {
        return colors.Select(c => c.ToArgb() & 0xFFFFFF).ToArray();
    }

    // The polygons become triangles (a fan per polygon) over welded vertices, each
    // triangle with the colour of its polygon.
    [Fact]
    public void PolygonsToTriMesh()
    {
        TriMesh tri = TwoPolygons().ToTriMesh();
        Assert.Equal(3, tri.nFace);
        Assert.Equal(5, tri.Vertices.Length);
        Assert.Equal(new[] { Color.Red, Color.Green, Color.Green }, Enumerable.Range(0, 3).Select(tri.GetColor));
        Assert.Equal(new[] { new Vector3(1, 0, 0), new Vector3(2, 0, 0), new Vector3(2, 1, 0) }, tri.GetVertices(1));
    }

    // Every triangle splits in four; neighbours share the midpoint of their common edge.
    [Fact]
    public void SubdivideTriMesh()
    {
        TriMesh tri = TwoPolygons().ToTriMesh();
        tri.SetColorAt(0, Color.Blue);
        tri.Subdivide(null);
        Assert.Equal(12, tri.nFace);
        Assert.Equal(5 + 7, tri.Vertices.Length);   // 7 distinct edges
        Assert.Equal(4, Enumerable.Range(0, 12).Count(i => tri.GetColor(i) == Color.Blue));
        Assert.Contains(new Vector3(0.5, 0.5, 0), tri.Vertices);
    }

    // A face's new colour is kept and reaches that face's vertices in the display that
    // UpdateView builds, and only them.
    [Fact]
    public void SetColorAtRecoloursOneFace()
    {
        var polygons = TwoPolygons();
        polygons.SetColorAt(1, Color.Yellow);
        polygons.UpdateView(null);
        Assert.Equal(Color.Yellow, polygons.GetColor(1));
        Assert.Equal(Rgb(Color.Red, Color.Red, Color.Red, Color.Yellow, Color.Yellow, Color.Yellow, Color.Yellow),
            DisplayColors(polygons.DisplayBase));

        TriMesh tri = TwoPolygons().ToTriMesh();
        tri.SetColorAt(2, Color.Yellow);
        tri.UpdateView(null);
        Assert.Equal(Rgb(Color.Red, Color.Red, Color.Red, Color.Green, Color.Green, Color.Green, Color.Yellow, Color.Yellow, Color.Yellow),
            DisplayColors(tri.faceDisplay));

        PolyfaceMesh mesh = TwoPolygons().ToPolyfaceMesh();
        mesh.SetColorAt(0, Color.Yellow);
        mesh.UpdateView(null);
        Assert.Equal(Rgb(Color.Yellow, Color.Yellow, Color.Yellow, Color.Green, Color.Green, Color.Green, Color.Green),
            DisplayColors(mesh.display));

        // An empty polygon adds no face, and no colour that would shift the later faces' colours.
        polygons = TwoPolygons();
        polygons.AddPolygon(new Vector3[0], Color.Blue);
        polygons.AddPolygon(new[] { new Vector3(0, 0, 1), new Vector3(1, 0, 1), new Vector3(1, 1, 1) }, Color.White);
        Assert.Equal(3, polygons.nObject);
        Assert.Equal(Color.White, polygons.GetColor(2));

        // Recolouring after the upload marks the buffers for a new one.
        var lines = new DisplayLines();
        lines.AddVertex(new Vector3(0, 0, 0));
        lines.AddVertex(new Vector3(1, 0, 0));
        lines.MarkObject(Color.Red);
        lines.UploadBuffers(null, 0);
        lines.SetColor(Color.Blue, 2);
        Assert.False(lines.BufferValid);
    }

    // A face given the id AddTexture returns is drawn by that texture's display, the first
    // texture included; id 0 keeps a face in the plain display.
    [Fact]
    public void TexturedFacesGoToTheirTexture()
    {
        var mesh = new TriMeshWithMultiTexture();
        foreach (var v in new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0), new Vector3(1, 1, 0) })
            mesh.AddVertex(v);
        mesh.AddTriangle(0, 1, 2, Color.Red);
        mesh.AddTriangle(1, 3, 2, Color.Red);
        mesh.SetFaceTextureID(1, mesh.AddTexture(new Texture()));
        mesh.ShowTexture = true;
        mesh.UpdateView(null);
        Assert.Equal(1, mesh.TexturedPolygons[0].nObject);
        Assert.Equal(1, mesh.display.nObject);
    }

    // The copy equals the original; moving it (Translate, then
    // ValidateTransformation) shifts its vertices and leaves the original; the move copied back
    // into the original (as MoveObject does) moves the original.
    [Fact]
    public void CopyTranslateValidate()
    {
        TriMesh original = TwoPolygons().ToTriMesh();
        var copy = new TriMesh();
        copy.Copy(original);
        Assert.Equal(original.Vertices, copy.Vertices);
        Assert.Equal(original.Faces, copy.Faces);
        Assert.Equal(Enumerable.Range(0, 3).Select(original.GetColor), Enumerable.Range(0, 3).Select(copy.GetColor));

        copy.Translate(new Vector3(1, 2, 3));
        copy.Translate(new Vector3(1, 0, 0));
        copy.ValidateTransformation();
        Assert.Equal(original.Vertices.Select(v => v + new Vector3(2, 2, 3)), copy.Vertices);
        copy.ValidateTransformation();   // the move is baked in once only
        Assert.Equal(new Vector3(2, 2, 3), copy.GetVertexAt(0) - original.GetVertexAt(0));

        original.Copy(copy);
        Assert.Equal(copy.Vertices, original.Vertices);
        Assert.Equal(3, original.nFace);

        var polygons = TwoPolygons();
        var movedPolygons = new Polygons();
        movedPolygons.Copy(polygons);
        movedPolygons.Translate(0, 0, 5);
        movedPolygons.ValidateTransformation();
        Assert.Equal(polygons.GetVertices(1).Select(v => v + new Vector3(0, 0, 5)), movedPolygons.GetVertices(1));
        Assert.Equal(new Vector3(0, 0, 0), polygons.GetVertexAt(0));
    }

    // Curves lie on their radius about the centre; a polygon has its normal and its display at
    // its first UpdateView.
    [Fact]
    public void CurvesAndPolygonBuildTheirGeometry()
    {
        var ellipse = new Ellipse();
        Assert.All(ellipse.Vertices, v => Assert.Equal(30, v.Mag(), 6));
        Assert.All(ellipse.Vertices, v => Assert.Equal(0, v.Z, 9));
        var centre = new Vector3(1, 2, 3);
        Assert.All(new ArcSet.Arc(centre, 1, 0, 90, Color.Red).Tessellate(0.1), p => Assert.Equal(1, (p - centre).Mag(), 6));
        // A rotation baked into an ellipse stays when it is tessellated again.
        var arc = new Ellipse(new Vector3(1, 0, 0), 2, 1, 0, 90, Color.Red);
        arc.Rotate(new Vector3(0, 0, 1), System.Math.PI / 2);
        arc.ValidateTransformation();
        arc.UpdateView(null);
        Assert.Equal(0, (arc.Vertices[0] - new Vector3(0, 3, 0)).Mag(), 9);

        var polygon = new Polygon { Vertices = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0) } };
        polygon.UpdateView(null);
        Assert.Equal(new Vector3(0, 0, 1), polygon.Normal);
    }

    // The picked face's corners, the vertices around one, and moving it.
    [Fact]
    public void MoveVertex()
    {
        TriMesh tri = TwoPolygons().ToTriMesh();
        int[] t = tri.GetTriangle(1);
        Assert.Equal(tri.GetVertices(1), t.Select(tri.GetVertexAt));
        int corner = System.Array.IndexOf(tri.Vertices, new Vector3(1, 1, 0));
        Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(2, 1, 0) },
            tri.GetVerticesAroundVertex(corner).Select(tri.GetVertexAt).OrderBy(v => v.X).ThenBy(v => v.Y));

        tri.SetVertexAt(corner, new Vector3(1, 1, 1));
        tri.UpdateView(null);
        Assert.Equal(new Vector3(1, 1, 1), tri.GetVertexAt(corner));
        Assert.Contains(new Vector3(1, 1, 1), tri.GetVertices(0));
        Assert.Equal(new Vector3(1, 1, 1), tri.faceDisplay.GetVertex(2));
    }
}
