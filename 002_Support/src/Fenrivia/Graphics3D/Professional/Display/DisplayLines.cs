using System.Drawing;
using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D.Professional.Display
{
    /// <summary>
    /// Line segments, two vertices each, with a colour for every vertex.
    /// </summary>
    public class DisplayLines : DisplayBaseLines
    {
        internal const uint InitialFlags = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayLines"/> class.
        /// </summary>
        public DisplayLines()
        {
            // Every vertex gets a colour, so the colour list always runs parallel to the vertices.
            SetFlags(DisplayVertexSet.ColorFlag);
        }

        /// <summary>
        /// Add a vertex with its colour
        /// </summary>
        /// <param name="p">Vertex location</param>
        /// <param name="col">The colour of the vertex</param>
        public virtual void AddVertex(Vector3 p, Color col)
        {
            base.AddVertex(p);
            AddColor(col);
        }

        /// <summary>
        /// Add a black vertex; MarkObject(Color) gives the object its colour
        /// </summary>
        public override void AddVertex(Vector3 p)
        {
            AddVertex(p, Color.Black);
        }

        /// <summary>
        /// Closes the current object and gives all of its vertices the colour
        /// </summary>
        /// <param name="color">The colour of the object</param>
        public int MarkObject(Color color)
        {
            SetColor(color, ObjectVertexCount);
            return MarkObject();
        }
    }
}
