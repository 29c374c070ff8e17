/*
 * Holds plain data groups: vertex positions with their float weights, and an integer index list.
 */
using Fenrivia.Graphics3D.Base;

namespace Support
{
    internal class Tables
    {
        public struct VertexData
        {
            public Vector3[] Positions;
            public float[]   Weights;
        }

        public struct IndexData
        {
            public int[] Indices;
        }
    }
}
