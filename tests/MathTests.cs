/*
 * Checks four groups of library code, and each class builds its own inputs. The kriging Model is
 * used in a fixed order: samples, then setPara, optionally changeMode, then setReferenceFrame and
 * getPerdictivePoint, and only then GetResults yields a grid mesh. CommandParse keeps a read
 * position that each matched keyword or value moves past, so later reads see only what is left.
 * The octree, point-in-polygon test, DArray, Matrix4 and Cube tests check results against
 * hand-worked values. Tests that switch the thread culture restore it in a finally block, so no
 * later test runs under it.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using Fenrivia.Graphics3D.Algorithm.Kriging;
using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.CommandProcessor;
using Fenrivia.Graphics3D.DataStructure;
using Fenrivia.Graphics3D.Geometry;
using Xunit;

public class KrigingTests
{
    /// <summary>
    /// Builds a sample from its plane position and its value, Z_s.
    /// </summary>
    static Sample S(double x, double y, double z)
    {
        return new Sample { x = x, y = y, Z_s = z };
    }

    // Corners of the square 0..2 with z = 5x, and its centre.
    static Sample[] Square()
    {
        // The values follow z = 5x, so S(2, 0, 10) gives 5 * 2 = 10 and the centre gives 5.
        return new[] { S(0, 0, 0), S(2, 0, 10), S(0, 2, 0), S(2, 2, 10), S(1, 1, 5) };
    }

    [Fact]
    public void OrdinaryKrigingHonoursSamplesAndFillsBetween()
    {
        Model model = new Model(Square());
        // The three parameters feed the variogram as the first plus the second times a shape of h
        // over the third, as worked in VariogramModelsReachSillAtRange.
        model.setPara(0, 1, 4);
        // A 2 x 2 grid has 3 x 3 = 9 nodes and 4 cells, and so 8 faces.
        model.setReferenceFrame(2, 2);
        model.getPerdictivePoint(Methods.IDW);
        var mesh = model.GetResults();

        // Every cell of the 2 x 2 grid gets its two triangles.
        Assert.Equal(8, mesh.nFace);
        // Node (i, j) is vertex 3i + j at (i, j).
        Assert.Equal(new Vector3(1, 0, mesh.GetVertexAt(3).Z), mesh.GetVertexAt(3));
        // Nodes that sit on a sample reproduce its value: vertex 0 is (0,0), vertex 6 is (2,0),
        // vertex 2 is (0,2), vertex 8 is (2,2) and vertex 4 is (1,1).
        Assert.Equal(0, mesh.GetVertexAt(0).Z, 9);
        Assert.Equal(10, mesh.GetVertexAt(6).Z, 9);
        Assert.Equal(0, mesh.GetVertexAt(2).Z, 9);
        Assert.Equal(10, mesh.GetVertexAt(8).Z, 9);
        Assert.Equal(5, mesh.GetVertexAt(4).Z, 9);
        // Halfway between 0 and 10, by the symmetry of the samples; near the zero side, under 5.
        Assert.Equal(5, mesh.GetVertexAt(3).Z, 9);
        // Node 1 is (0,1), between the two zero corners and the centre of 5.
        Assert.InRange(mesh.GetVertexAt(1).Z, 0, 5);
    }

    [Fact]
    public void SimpleKrigingFallsBackToMeanAndUniversalFollowsLinearDrift()
    {
        Model simple = new Model(Square());
        simple.setPara(0, 1, 4);
        simple.changeMode(Modes.Guass);
        // A single cell placed far from every sample, so the prediction there is the mean of the
        // five values, (0 + 10 + 0 + 10 + 5) / 5 = 5.
        simple.setReferenceFrame(1, 1, 100, 100, 101, 101);
        simple.getPerdictivePoint(Methods.Kriging);
        Assert.Equal(5, simple.GetResults().GetVertexAt(3).Z, 9);

        // The samples lie on z = 1 + 2x + 3y; for example (4,4) gives 1 + 8 + 12 = 21 and (1,3)
        // gives 1 + 2 + 9 = 12.
        Sample[] plane = { S(0, 0, 1), S(4, 0, 9), S(0, 4, 13), S(4, 4, 21), S(1, 3, 12) };
        Model universal = new Model(plane);
        universal.setPara(0.1, 1, 5);
        universal.changeMode(Modes.Expon);
        universal.setReferenceFrame(4, 4);
        universal.getPerdictivePoint(Methods.RBF);
        var mesh = universal.GetResults();
        // A 4 x 4 grid has 5 x 5 = 25 nodes, and every node must fall on the plane.
        for (int k = 0; k < 25; k++)
        {
            Vector3 v = mesh.GetVertexAt(k);
            Assert.Equal(1 + 2 * v.X + 3 * v.Y, v.Z, 6);
        }
    }

    [Fact]
    public void VariogramModelsReachSillAtRange()
    {
        Model model = new Model(Square());
        model.setPara(1, 2, 10);
        // Spherical shape at h = 5 with range 10: 1.5 * 0.5 - 0.5 * 0.125 = 0.6875.
        Assert.Equal(1 + 2 * 0.6875, Model.SphericalModel(model, 5), 12);
        // Past the range the model stays at the first parameter plus the second, 1 + 2 = 3.
        Assert.Equal(3, Model.SphericalModel(model, 12), 12);
        Assert.Equal(1 + 2 * (1 - Math.Exp(-3)), Model.ExponentialModel(model, 10), 12);
        // The exponential shape uses 3h/a and the Gaussian shape uses 3h²/a², so both give exp(-3)
        // at h = a = 10; at h = 5 the Gaussian gives 3 * 0.25 = 0.75.
        Assert.Equal(1 + 2 * (1 - Math.Exp(-3)), Model.GaussianModel(model, 10), 12);
        Assert.Equal(1 + 2 * (1 - Math.Exp(-0.75)), Model.GaussianModel(model, 5), 12);
    }
}

public class CommandParseTests
{
    [Fact]
    public void ParsesKeywordsColourAndVector()
    {
        var p = new CommandParse("color  255 128 0 at 1 -2 3");
        // A keyword that does not match returns false and leaves the position, so "color" is still
        // there for the next test; the doubled space is skipped.
        Assert.False(p.IsKeyWord("Line"));
        Assert.True(p.IsKeyWord("Color"));
        Color c;
        Assert.True(p.ToColor(out c));
        Assert.Equal(Color.FromArgb(255, 128, 0), c);
        Assert.True(p.IsKeyWord("At"));
        Vector3 v;
        Assert.True(p.ToVector3(out v));
        Assert.Equal(new Vector3(1, -2, 3), v);
    }

    [Fact]
    public void KeywordAbbreviationsAndAlternatives()
    {
        // A keyword may be abbreviated from its start, case-insensitively, but a single letter,
        // extra letters or a wrong letter are refused.
        Assert.True(new CommandParse("co").IsKeyWord("ColorTable"));
        Assert.False(new CommandParse("c").IsKeyWord("ColorTable"));
        Assert.False(new CommandParse("colors").IsKeyWord("Color"));
        Assert.False(new CommandParse("xco").IsKeyWord("ColorTable"));
        Assert.False(new CommandParse("coX").IsKeyWord("ColorTable"));
        Assert.True(new CommandParse("colort").IsKeyWord("ColorTable"));

        // A keyword tried after the last argument leaves the position at the end.
        var p = new CommandParse("color");
        // With the position at the end, a further keyword test returns false and the next argument
        // is empty.
        Assert.True(p.IsKeyWord("Color"));
        Assert.False(p.IsKeyWord("Line"));
        Assert.Equal("", p.GetNextArgument());

        int jump;
        // With alternatives separated by '|', jump is the index of the one that matched; when none
        // matches, an exception is thrown where a single keyword would return false.
        Assert.True(new CommandParse("col").IsKeyWord("Line|Color|Point", out jump));
        Assert.Equal(1, jump);
        Assert.Throws<CommandErrorException>(() => new CommandParse("zoom").IsKeyWord("Line|Color", out jump));
    }

    [Fact]
    public void ReadsVectorArraysPlainAndMarked()
    {
        Vector3[] v;
        Assert.True(new CommandParse("1 2 3 4 5 6").ToVector3Array(out v));
        Assert.Equal(new[] { new Vector3(1, 2, 3), new Vector3(4, 5, 6) }, v);

        // Marked vectors are comma-separated after the marker, and reading stops at the first
        // unmarked argument.
        var p = new CommandParse("@1,2,3 @-4,5,6 color");
        Assert.True(p.ToVector3Array(out v, '@'));
        Assert.Equal(new[] { new Vector3(1, 2, 3), new Vector3(-4, 5, 6) }, v);
        Assert.True(p.IsKeyWord("Color"));
        p = new CommandParse("@1,2,3");
        Assert.True(p.ToVector3Array(out v, '@'));
        Assert.Equal("", p.GetNextArgument());

        // Numbers use a dot in any culture.
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            Assert.True(new CommandParse("1.5 2 3").ToVector3Array(out v));
            Assert.Equal(new Vector3(1.5, 2, 3), v[0]);
            Assert.True(new CommandParse("@1.5,2,3").ToVector3Array(out v, '@'));
            Assert.Equal(new Vector3(1.5, 2, 3), v[0]);
        }
        finally { Thread.CurrentThread.CurrentCulture = culture; }
    }

    // An integer list runs to the last argument or stops before the first other one, which is
    // left for the next read.
    [Fact]
    public void ReadsIntegerLists()
    {
        int[] v;
        Assert.True(new CommandParse("1 -2 3").ToIntArray(out v));
        Assert.Equal(new[] { 1, -2, 3 }, v);

        var p = new CommandParse("4 5 color");
        Assert.True(p.ToIntArray(out v));
        Assert.Equal(new[] { 4, 5 }, v);
        Assert.True(p.IsKeyWord("Color"));
    }

    [Fact]
    public void BadArgumentsThrowCommandError()
    {
        Vector3 v;
        Vector3[] va;
        int i;
        Color c;
        Assert.Throws<CommandErrorException>(() => new CommandParse("1 x 3").ToVector3(out v));
        Assert.Throws<CommandErrorException>(() => new CommandParse("1 x 3").ToVector3Array(out va));
        Assert.Throws<CommandErrorException>(() => new CommandParse("@1,x,3").ToVector3Array(out va, '@'));
        Assert.Contains("@1,x,3", Assert.Throws<CommandErrorException>(() => new CommandParse("@1,x,3 @4,5,6").ToVector3Array(out va, '@')).Message);
        Assert.Throws<CommandErrorException>(() => new CommandParse("abc").ToInt(out i));
        Assert.Throws<CommandErrorException>(() => new CommandParse("255 1.5 0").ToColor(out c));
        // An incomplete group, a lone sign or dot, and no argument at all.
        Assert.Throws<CommandErrorException>(() => new CommandParse("1 2 3 4").ToVector3Array(out va));
        Assert.Throws<CommandErrorException>(() => new CommandParse("1 . 3").ToVector3Array(out va));
        Assert.Throws<CommandErrorException>(() => new CommandParse("255 - 0").ToColor(out c));
        Assert.Throws<CommandErrorException>(() => new CommandParse("").ToVector3(out v));
        Assert.Throws<CommandErrorException>(() => new CommandParse("").ToInt(out i));
    }
}

public class OctreeTests
{
    /// <summary>
    /// Bounds are inclusive on both sides, so a point on a shared face belongs to either cell.
    /// </summary>
    class PointLeaf : IOctreeLeaf
    {
        public Vector3 P;
        public PointLeaf(double x, double y, double z) { P = new Vector3(x, y, z); }

        public bool BelongsTo(IOctreeNode node)
        {
            Cube b = node.BoundingBox;
            return P.X >= b.MinimumX && P.X <= b.MaximumX && P.Y >= b.MinimumY && P.Y <= b.MaximumY
                && P.Z >= b.MinimumZ && P.Z <= b.MaximumZ;
        }
    }

    [Fact]
    public void SplitsOverLimitAndFindsEachPointsNode()
    {
        // Box 0..9 on each axis with a leaf limit of 2, so the third leaf forces a split that
        // moves every leaf down out of the root.
        var root = new OctreeNode(9, 0, 9, 0, 9, 0, 2);
        var leaves = new[] { new PointLeaf(1, 1, 1), new PointLeaf(8, 8, 8), new PointLeaf(1, 8, 1) };
        foreach (var leaf in leaves)
            Assert.True(root.AddNode(leaf));

        Assert.True(root.HasBranch());
        Assert.Empty(root.MyLeaves);
        Assert.Equal(3, root.GetAllLeafs().Length);
        foreach (var leaf in leaves)
        {
            IOctreeNode node = root.GetNode(leaf);
            Assert.NotSame(root, node);
            Assert.Same(leaf, Assert.Single(node.MyLeaves));
        }
        // Cut at one third from the maximum: the upper cell along each axis is 6..9.
        Assert.Equal(6, root.GetNode(leaves[1]).BoundingBox.MinimumX);
    }

    [Fact]
    public void KeepsOutsidePointsStopsAtMinimumSizeAndClears()
    {
        var root = new OctreeNode(9, 0, 9, 0, 9, 0, 1);
        root.AddNode(new PointLeaf(1, 1, 1));
        root.AddNode(new PointLeaf(8, 8, 8));
        var outside = new PointLeaf(20, 1, 1);
        root.AddNode(outside);
        // A point outside every child stays in the root's own leaves, and GetNode finds no node
        // for it.
        Assert.Null(root.GetNode(outside));
        Assert.Same(outside, Assert.Single(root.MyLeaves));

        root.Clear();
        Assert.False(root.HasBranch());
        Assert.Empty(root.GetAllLeafs());

        // The last argument, 10, is larger than the 9-wide box, so the box never splits despite
        // the limit of 1.
        var small = new OctreeNode(9, 0, 9, 0, 9, 0, 1, 10);
        small.AddNode(new PointLeaf(1, 1, 1));
        small.AddNode(new PointLeaf(8, 8, 8));
        Assert.False(small.HasBranch());
        Assert.Equal(2, small.MyLeaves.Length);

        // Points that no split can part stop at the default minimum size.
        var same = new OctreeNode(9, 0, 9, 0, 9, 0, 1);
        // Three equal points cannot be parted by any split, yet all of them are still stored.
        for (int k = 0; k < 3; k++)
            same.AddNode(new PointLeaf(1, 1, 1));
        Assert.Equal(3, same.GetAllLeafs().Length);
    }
}

public class GeometryTests
{
    static Vector3 V(double x, double y, double z = 0) { return new Vector3(x, y, z); }

    [Fact]
    public void PointInPolygonHandlesConcaveOutline()
    {
        // A U shape: the notch 1..2 x 1..3 is outside.
        Vector3[] u = { V(0, 0), V(3, 0), V(3, 3), V(2, 3), V(2, 1), V(1, 1), V(1, 3), V(0, 3) };
        // Only x and y are tested; the point's z of 7 does not matter.
        Assert.True(Geometry3D.TestPointInPolygon(u, V(0.5, 2, 7)));
        Assert.True(Geometry3D.TestPointInPolygon(u, V(2.5, 2)));
        Assert.True(Geometry3D.TestPointInPolygon(u, V(1.5, 0.5)));
        Assert.False(Geometry3D.TestPointInPolygon(u, V(1.5, 2)));
        Assert.False(Geometry3D.TestPointInPolygon(u, V(4, 1)));
        // An outline of two points encloses nothing.
        Assert.False(Geometry3D.TestPointInPolygon(new[] { V(0, 0), V(3, 3) }, V(1, 1)));
    }

    // The entities' growable array: a batch inserted into a full list fits, and reversing
    // leaves the spare slots out.
    [Fact]
    public void DArrayInsertsBatchAndReversesOnlyItsItems()
    {
        // Capacity 2: inserting at 1 gives 1,3,4,5,6,2, adding gives 1,3,4,5,6,2,7, and reversing
        // gives the expected order; Array can be longer than Count, hence Take.
        var a = new DArray<int>(2);
        a.Add(1);
        a.Add(2);
        a.Insert(1, new[] { 3, 4, 5, 6 });
        a.Add(7);
        a.ReverseItems();
        Assert.Equal(new[] { 7, 2, 6, 5, 4, 3, 1 }, System.Linq.Enumerable.Take(a.Array, a.Count));
    }

    [Fact]
    public void MatrixPivotRotationInverseAndGlOrder()
    {
        // Built as Entity.Rotate(ori, dir, angle) builds it: T(ori)·R·T(-ori).
        Vector3 ori = V(1, 2, 3);
        Matrix4 t = Matrix4.Identity;
        t.Translate(-ori);
        // The axis (0,0,2) need not be unit length; it gives the same quarter turn about z.
        t = Matrix4.MakeRotationAroundVector(Math.PI / 2, V(0, 0, 2)) * t;
        t.Translate(ori);

        AssertNear(ori, t * ori);
        // (2,2,3) is (1,0,0) from the pivot, turns to (0,1,0), and so lands at (1,3,3).
        AssertNear(V(1, 3, 3), t * V(2, 2, 3));
        AssertNear(V(2, 2, 3), t.Inverse() * V(1, 3, 3));

        // (a*b)·p = a·(b·p): move, then rotate about the origin.
        Matrix4 move = Matrix4.Identity;
        move.Translate(V(1, 0, 0));
        // The origin moves to (1,0,0), then turns to (0,1,0).
        AssertNear(V(0, 1, 0), (Matrix4.MakeRotationAroundVector(Math.PI / 2, V(0, 0, 1)) * move) * V(0, 0, 0));

        double[] gl = t.ToArray();
        // The translation sits at indices 12 to 14, the column order OpenGL takes.
        Assert.Equal(new[] { t.M14, t.M24, t.M34 }, new[] { gl[12], gl[13], gl[14] });
        Assert.True(new Matrix4(gl) == t);
    }

    [Fact]
    public void CubeGrowsFromNothingAndGivesMinSize()
    {
        // An empty box takes the first included point as both its corners.
        Cube box = Cube.Nothing;
        box.ResizeToInclude(V(1, 5, -1));
        box.ResizeToInclude(V(4, 2, 0));
        Assert.Equal(V(1, 2, -1), box.C111());
        Assert.Equal(V(4, 5, 0), box.C222());
        // The sizes are 3, 3 and 1 along x, y and z.
        Assert.Equal(1, box.MinSize());
        Assert.Equal(3, box.MaxSize());

        // Including an empty box changes nothing.
        box.ResizeToInclude(Cube.Nothing);
        Assert.Equal(V(1, 2, -1), box.C111());
        box.ResizeToInclude(new Cube(0, 2, 2, 3, -1, 6));
        Assert.Equal(V(0, 2, -1), box.C111());
        Assert.Equal(V(4, 5, 6), box.C222());
    }

    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        // Compares by distance with a tolerance of 1e-9 and names both vectors on failure.
        Assert.True((expected - actual).Mag() < 1e-9, "expected " + expected + " got " + actual);
    }
}
