/*
 * Holds a list of triangles with a label, flags, an index range and a tag as public fields.
 */
using System.Collections.Generic;
using Fenrivia.Graphics3D.Geometry;

namespace Support
{
    internal class TriangleMesh
    {
        public List<Triangle> Triangles = new List<Triangle>();
        public string Label = "";
        public bool IsEnabled;
        public bool IsDirty;
        public int StartIndex;
        public int EndIndex;
        public int Tag;
    }
}
