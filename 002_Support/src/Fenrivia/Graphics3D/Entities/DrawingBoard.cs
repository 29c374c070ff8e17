using System;

using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D.Entities
{
    /// <summary>
    /// The rectangular face a two-dimensional drawing lies on, with its corners V1 to V4 in turn.
    /// </summary>
    public class DrawingBoard : Quad
    {
        /// <summary>
        /// The first corner
        /// </summary>
        public Vector3 V1
        {
            get { return corners[0]; }
            set { SetCorner(0, value); }
        }

        /// <summary>
        /// The second corner
        /// </summary>
        public Vector3 V2
        {
            get { return corners[1]; }
            set { SetCorner(1, value); }
        }

        /// <summary>
        /// The third corner
        /// </summary>
        public Vector3 V3
        {
            get { return corners[2]; }
            set { SetCorner(2, value); }
        }

        /// <summary>
        /// The fourth corner
        /// </summary>
        public Vector3 V4
        {
            get { return corners[3]; }
            set { SetCorner(3, value); }
        }

        internal void SetCorner(int i, Vector3 v)
        {
            corners[i] = v;
            UpdateGeometry();
        }
    }
}
