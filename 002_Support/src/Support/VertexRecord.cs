/*
 * Plain data record of a 2D point, a flags byte, four indices and a width.
 */
using System;

namespace Support {
    internal class VertexRecord : RenderItem {
        public float X, Y;
        public byte Flags;
        public int Index0, Index1, Index2, Index3;
        public float Width;
    }
}
