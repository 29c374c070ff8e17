using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Interfaces;
using Fenrivia.Graphics3D.IO;
using Support;
using Xunit;

// The importers, DXF export, binary save/restore and video export. Each test but the
// first begins behind the licence gate, which the constructor opens and Dispose closes again.
public class ImportExportTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "tio-" + Guid.NewGuid().ToString("N"));

    public ImportExportTests()
    {
        Directory.CreateDirectory(dir);
        ActivationLicenseProvider.IsValidated = true;
    }

    public void Dispose()
    {
        ActivationLicenseProvider.IsValidated = false;
        Directory.Delete(dir, true);
    }

    string WriteFile(string name, string text)
    {
        string path = Path.Combine(dir, name);
        File.WriteAllText(path, text);
        return path;
    }

    [Fact]
    public void ImportersRefuseWithoutLicence()
    {
        ActivationLicenseProvider.IsValidated = false;
        string path = WriteFile("any.dxf", "0\nEOF\n");
        Assert.Empty(DXFImporter.Read(path, true));
        Assert.Null(OBJImporter.Read(path));
        Assert.Null(Max3DSImporter.Read(path));
        Assert.Null(GBinaryReader.ReadObject(new BinaryReader(new MemoryStream(new byte[16]))));
    }

    // A Polygons entity exported as a program would export it; faces of more than four
    // corners are written as a fan of triangles.
    [Fact]
    public void DxfExportThenImportKeepsFaces()
    {
        var polygons = new Polygons { Name = "PART" };
        polygons.AddPolygon(new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0) }, Color.Red);
        polygons.AddPolygon(new[] { new Vector3(0, 0, 1), new Vector3(1, 0, 1), new Vector3(1, 1, 1), new Vector3(0, 1, 1) }, Color.Lime);
        polygons.AddPolygon(new[] { new Vector3(0, 0, 2), new Vector3(2, 0, 2), new Vector3(3, 1, 2), new Vector3(1, 2, 2), new Vector3(-1, 1, 2) }, Color.Blue);
        polygons.UpdateView(null);
        string path = Path.Combine(dir, "out.dxf");
        using (var tw = new StreamWriter(path))
        {
            DXFExporter.WriteHeader(tw);
            DXFExporter.Write(polygons, tw);
            DXFExporter.WriteFooter(tw);
        }

        IEntity[] read = DXFImporter.Read(path, true);

        var back = Assert.IsType<Polygons>(Assert.Single(read));
        Assert.Equal("PART", back.Name);
        Assert.Equal(5, back.nObject);
        Assert.Equal(polygons.GetVertices(0), back.GetVertices(0));
        Assert.Equal(polygons.GetVertices(1), back.GetVertices(1));
        Vector3[] p = polygons.GetVertices(2);
        Assert.Equal(new[] { p[0], p[3], p[4] }, back.GetVertices(4));
        Assert.Equal(Color.Red.ToArgb(), back.GetColor(0).ToArgb());
        Assert.Equal(Color.Lime.ToArgb(), back.GetColor(1).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), back.GetColor(4).ToArgb());
    }

    // The shipped model read as Form1.LoadModel reads it, then converted to a TriMesh.
    [Fact]
    public void HeartModelLoadsAndConvertsToTriMesh()
    {
        string heart = Path.Combine(Path.GetDirectoryName(typeof(ImportExportTests).Assembly.Location), "../../../../001_PolygonsExample/data/heart.dxf");

        IEntity[] list = DXFImporter.Read(heart, true);

        var polygons = Assert.IsType<Polygons>(Assert.Single(list));
        Assert.Equal("HEART", polygons.Name);
        Assert.Equal(288, polygons.nObject);
        TriMesh tri = polygons.ToTriMesh();
        tri.Visible = true;
        tri.SilhouetteLine.Color = Color.White;
        Assert.Equal(48 + 240 * 2, tri.nFace);
        Assert.Equal(266, tri.Vertices.Length);
        Assert.Equal(Color.Red.ToArgb(), tri.GetColor(100).ToArgb());
    }

    // Polyface meshes give one face per mesh face; grouping by layer joins them with the 3DFACEs
    // of that layer, and other polylines become Polyline entities. (A closed polyline is not read
    // here: Polyline.Closed loops on a hidden step, Polyline.cs ValidateTransformation.)
    [Fact]
    public void DxfPolyfaceMeshesAndPolylines()
    {
        string path = WriteFile("mesh.dxf", string.Join("\n",
            "0", "SECTION", "2", "ENTITIES",
            "0", "3DFACE", "8", "A", "62", "3",
            "10", "0", "20", "0", "30", "0", "11", "1", "21", "0", "31", "0",
            "12", "1", "22", "1", "32", "0", "13", "1", "23", "1", "33", "0",
            "0", "POLYLINE", "8", "A", "62", "5", "66", "1", "70", "64",
            "0", "VERTEX", "10", "0", "20", "0", "30", "1", "70", "192",
            "0", "VERTEX", "10", "1", "20", "0", "30", "1", "70", "192",
            "0", "VERTEX", "10", "1", "20", "1", "30", "1", "70", "192",
            "0", "VERTEX", "10", "0", "20", "1", "30", "1", "70", "192",
            "0", "VERTEX", "70", "128", "71", "1", "72", "2", "73", "3",
            "0", "VERTEX", "70", "128", "62", "1", "71", "1", "72", "-3", "73", "4",
            "0", "SEQEND",
            "0", "POLYLINE", "8", "B", "66", "1", "70", "8",
            "0", "VERTEX", "10", "0", "20", "0", "30", "0", "70", "32",
            "0", "VERTEX", "10", "5", "20", "0", "30", "0", "70", "32",
            "0", "SEQEND",
            "0", "ENDSEC", "0", "EOF", ""));

        IEntity[] single = DXFImporter.Read(path, false);
        IEntity[] grouped = DXFImporter.Read(path, true);

        Assert.Equal(3, single.Length);
        Assert.Equal(1, ((Polygons)single[0]).nObject);
        var mesh = (Polygons)single[1];
        Assert.Equal(2, mesh.nObject);
        Assert.Equal(new[] { new Vector3(0, 0, 1), new Vector3(1, 1, 1), new Vector3(0, 1, 1) }, mesh.GetVertices(1));
        Assert.Equal(Color.Blue.ToArgb(), mesh.GetColor(0).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), mesh.GetColor(1).ToArgb());
        var line = Assert.IsType<Polyline>(single[2]);
        Assert.Equal("B", line.Name);
        Assert.False(line.Closed);
        Assert.Equal(2, line.nVertex);
        Assert.Equal(2, grouped.Length);
        Assert.Equal(3, ((Polygons)grouped[0]).nObject);
    }

    // Form1.AfterLoad shows the message of the exception the import throws.
    [Fact]
    public void DxfBadFileThrowsWithMessage()
    {
        string path = WriteFile("bad.dxf", "0\nSECTION\nnot a code\nENTITIES\n");
        var e = Assert.Throws<DxfException>(() => DXFImporter.Read(path, true));
        Assert.Contains("line 3", e.Message);
    }

    // The meshes of an OBJ file, each group a mesh with its own vertex numbering and the
    // ambient colour of its material. Without a GL texture the meshes are single-coloured.
    [Fact]
    public void ObjImportsGroupsWithMaterialColour()
    {
        WriteFile("cube.mtl", "newmtl blue\nKa 0 0 1\nKd 0 0 1\nillum 2\n");
        string path = WriteFile("cube.obj", string.Join("\n",
            "mtllib cube.mtl",
            "g mesh:first",
            "usemtl blue",
            "v 0 0 0", "v 1 0 0", "v 1 1 0", "v 0 1 0",
            "vt 0 0", "vt 1 0", "vt 1 1", "vt 0 1",
            "f 1/1 2/2 3/3 4/4",
            "g mesh:second",
            "v 0 0 1", "v 1 0 1", "v 0 1 1",
            "f 5 6 7", "f -1 -2 -3", ""));

        IEntity[] read = OBJImporter.Read(path);

        Assert.Equal(2, read.Length);
        var first = Assert.IsType<PolyfaceMeshWithSingleColor>(read[0]);
        var second = Assert.IsType<PolyfaceMeshWithSingleColor>(read[1]);
        Assert.Equal("first", first.Name);
        Assert.Equal(4, first.nVertex);
        Assert.Equal(1, first.nFace);
        Assert.Equal(Color.Blue.ToArgb(), first.Color.ToArgb());
        Assert.Equal("second", second.Name);
        Assert.Equal(3, second.nVertex);
        Assert.Equal(2, second.nFace);
        Assert.Equal(new[] { new Vector3(0, 0, 1), new Vector3(1, 0, 1), new Vector3(0, 1, 1) }, second.GetVertices(0));
        Assert.Equal(new[] { new Vector3(0, 1, 1), new Vector3(1, 0, 1), new Vector3(0, 0, 1) }, second.GetVertices(1));
    }

    // A material line after a face starts a mesh of that material whose faces still use the
    // vertices read before it; a material ends at the next one or at the end of the library;
    // numbers read the same in a culture with a decimal comma; a quad or a texture coordinate
    // may use the mesh's first entry.
    [Fact]
    public void ObjMaterialSwitchKeepsEarlierVertices()
    {
        WriteFile("two.mtl", "newmtl red\nKa 1 0 0\nnewmtl green\nKa 0 1 0\n");
        string path = WriteFile("two.obj", string.Join("\n",
            "mtllib two.mtl",
            "v 0 0 0", "v 1 0 0", "v 1 1 0", "v 0.5 0.5 1",
            "usemtl red",
            "f 2 3 4 1",
            "usemtl green",
            "f 1 2 4", ""));
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        IEntity[] read;
        try { read = OBJImporter.Read(path); }
        finally { Thread.CurrentThread.CurrentCulture = culture; }

        Assert.Equal(2, read.Length);
        var red = (PolyfaceMeshWithSingleColor)read[0];
        var green = (PolyfaceMeshWithSingleColor)read[1];
        Assert.Equal(Color.Red.ToArgb(), red.Color.ToArgb());
        Assert.Equal(new[] { new Vector3(1, 0, 0), new Vector3(1, 1, 0), new Vector3(0.5, 0.5, 1), new Vector3(0, 0, 0) }, red.GetVertices(0));
        Assert.Equal(Color.Lime.ToArgb(), green.Color.ToArgb());
        Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0.5, 0.5, 1) }, green.GetVertices(0));

        var mesh = new PolyfaceMeshWithTexture();
        OBJImporter.AddFace(mesh, "f 2/1 3/2 4/3", 0, 0);
        Assert.Equal(new[] { 0, 1, 2 }, mesh.tcIndices.Array[0]);
    }

    static byte[] Chunk(ushort id, params byte[][] parts)
    {
        var body = new MemoryStream();
        foreach (byte[] part in parts)
            body.Write(part, 0, part.Length);
        var ms = new MemoryStream();
        var w = new BinaryWriter(ms);
        w.Write(id);
        w.Write((uint)(6 + body.Length));
        w.Write(body.ToArray());
        return ms.ToArray();
    }

    static byte[] Data(Action<BinaryWriter> write)
    {
        var ms = new MemoryStream();
        write(new BinaryWriter(ms));
        return ms.ToArray();
    }

    static byte[] Name(string s)
    {
        return Encoding.ASCII.GetBytes(s + "\0");
    }

    // A 3DS file with one material and one object: its vertices, its faces and the
    // material's ambient colour on the faces that the face-material chunk lists.
    [Fact]
    public void Max3DSImportsMeshWithMaterialColour()
    {
        byte[] vertices = Data(w => { w.Write((ushort)4); foreach (float f in new float[] { 0, 0, 0, 1, 0, 0, 1, 1, 0, 0, 1, 0 }) w.Write(f); });
        byte[] faces = Data(w => { w.Write((ushort)2); foreach (ushort i in new ushort[] { 0, 1, 2, 0, 0, 2, 3, 0 }) w.Write(i); });
        byte[] faceMaterial = Data(w => { w.Write(Name("green")); w.Write((ushort)1); w.Write((ushort)1); });
        byte[] file = Chunk(0x4D4D,
            Chunk(0x0002, BitConverter.GetBytes(3u)),
            Chunk(0x3D3D,
                Chunk(0x3D3E, BitConverter.GetBytes(3u)),
                Chunk(0xAFFF,
                    Chunk(0xA000, Name("green")),
                    Chunk(0xA020, Chunk(0x0011, new byte[] { 0, 255, 0 }))),
                Chunk(0x4000, Name("box"),
                    Chunk(0x4100,
                        Chunk(0x4110, vertices),
                        Chunk(0x4120, faces, Chunk(0x4130, faceMaterial))))),
            Chunk(0xB000));
        string path = Path.Combine(dir, "box.3ds");
        File.WriteAllBytes(path, file);

        IEntity[] read = Max3DSImporter.Read(path);

        var mesh = Assert.IsType<TriMeshWithMultiTexture>(Assert.Single(read));
        Assert.Equal("box", mesh.Name);
        Assert.Equal(4, mesh.Vertices.Length);
        Assert.Equal(new Vector3(1, 1, 0), mesh.GetVertexAt(2));
        Assert.Equal(2, mesh.nFace);
        Assert.Equal(new[] { 0, 2, 3 }, mesh.GetTriangle(1));
        Assert.Equal(Color.Black.ToArgb(), mesh.GetColor(0).ToArgb());
        Assert.Equal(Color.Lime.ToArgb(), mesh.GetColor(1).ToArgb());
    }

    // An entity stored with GBinaryWriter is read back by GBinaryReader.ReadObject, as the
    // control's Save and Restore store their entities.
    [Fact]
    public void BinarySaveAndRestoreGiveEqualEntity()
    {
        var polygons = new Polygons { Name = "saved" };
        polygons.AddPolygon(new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 1, 0) }, Color.Red);
        polygons.AddPolygon(new[] { new Vector3(0, 0, 1), new Vector3(1, 0, 1), new Vector3(1, 1, 1), new Vector3(0, 1, 1) }, Color.FromArgb(128, 10, 20, 30));
        var ms = new MemoryStream();
        GBinaryWriter.Write(polygons, new BinaryWriter(ms));
        ms.Position = 0;

        var back = Assert.IsType<Polygons>(GBinaryReader.ReadObject(new BinaryReader(ms)));

        Assert.Equal(ms.Length, ms.Position);
        Assert.Equal("saved", back.Name);
        Assert.Equal(2, back.nObject);
        Assert.Equal(polygons.GetVertices(0), back.GetVertices(0));
        Assert.Equal(polygons.GetVertices(1), back.GetVertices(1));
        Assert.Equal(Color.Red.ToArgb(), back.GetColor(0).ToArgb());
        Assert.Equal(Color.FromArgb(128, 10, 20, 30).ToArgb(), back.GetColor(1).ToArgb());

        // A triangle keeps its own corners and an arc set its arcs.
        var triangle = new Triangle(new Vector3(5, 0, 0), new Vector3(6, 0, 0), new Vector3(5, 2, 0), Color.Red);
        var arcs = new ArcSet();
        arcs.Add(new ArcSet.Arc(new Vector3(0, 0, 0), 1, 0, 90, Color.Red));
        arcs.Add(new ArcSet.Arc(new Vector3(1, 0, 0), 2, 0, 180, Color.Blue));
        ms = new MemoryStream();
        var writer = new BinaryWriter(ms);
        GBinaryWriter.Write(triangle, writer);
        GBinaryWriter.Write(arcs, writer);
        ms.Position = 0;
        var reader = new BinaryReader(ms);
        Assert.Equal(triangle.Vertices, Assert.IsType<Triangle>(GBinaryReader.ReadObject(reader)).Vertices);
        Assert.Equal(2, Assert.IsType<ArcSet>(GBinaryReader.ReadObject(reader)).Count);

        // An entity saved with a clip box is read back into a new entity with a clip of its own.
        // (Restore is called directly: through ReadObject a failure would open a message box.)
        triangle.Clip = new ClipBox();
        ms = new MemoryStream();
        triangle.Save(new BinaryWriter(ms));
        ms.Position = 0;
        var restored = new Triangle();
        restored.Restore(new BinaryReader(ms));
        Assert.IsType<ClipBox>(restored.Clip);
    }

    // Frames written by VideoExporter make an uncompressed AVI whose header counts them;
    // a frame of another size is scaled to the first frame's size.
    [Fact]
    public void VideoExportWritesAviFrames()
    {
        string path = Path.Combine(dir, "movie.avi");
        var red = new Bitmap(5, 3);
        var blue = new Bitmap(10, 6);
        using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
        using (Graphics g = Graphics.FromImage(blue)) g.Clear(Color.Blue);

        VideoExporter.Open(path, red, 10);
        VideoExporter.AddVideoFrame(blue);
        VideoExporter.Close();

        byte[] avi = File.ReadAllBytes(path);
        int frameSize = 16 * 3;
        Assert.Equal("RIFF", Encoding.ASCII.GetString(avi, 0, 4));
        Assert.Equal(avi.Length - 8, BitConverter.ToInt32(avi, 4));
        Assert.Equal("AVI hdrl", Encoding.ASCII.GetString(avi, 8, 4) + Encoding.ASCII.GetString(avi, 20, 4));
        Assert.Equal(100000, BitConverter.ToInt32(avi, 32));
        Assert.Equal(2, BitConverter.ToInt32(avi, 48));
        Assert.Equal(5, BitConverter.ToInt32(avi, 64));
        Assert.Equal(3, BitConverter.ToInt32(avi, 68));
        Assert.Equal(2, BitConverter.ToInt32(avi, 140));
        Assert.Equal("movi00db", Encoding.ASCII.GetString(avi, 220, 8));
        Assert.Equal(frameSize, BitConverter.ToInt32(avi, 228));
        Assert.Equal(new byte[] { 0, 0, 255 }, new[] { avi[232], avi[233], avi[234] });
        int second = 232 + frameSize;
        Assert.Equal("00db", Encoding.ASCII.GetString(avi, second, 4));
        Assert.Equal(frameSize, BitConverter.ToInt32(avi, second + 4));
        Assert.Equal(new byte[] { 255, 0, 0 }, new[] { avi[second + 8 + 12], avi[second + 9 + 12], avi[second + 10 + 12] });
        Assert.Equal("idx1", Encoding.ASCII.GetString(avi, second + 8 + frameSize, 4));
    }
}
