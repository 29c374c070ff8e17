using System.Drawing;
using Fenrivia.Graphics3D.Base;

namespace Fenrivia.Graphics3D.Professional.Display
{
    /// <summary>
    /// Represents polygons that are part of a 3D object that can optionally have color information with each vertex
    /// </summary>
    public class DisplayPolygons : DisplayBasePolygons
    {
        internal const uint InitialFlags = 0;

        internal byte ColorIndex = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisplayPolygons"/> class.
        /// </summary>
        public DisplayPolygons()
        {
            // Every instance starts with the colour-index indicator set, so the base class treats
            // these polygons as carrying per-vertex colour from construction on.
            base.SetFlags(DisplayIndicators.COLOR_INDEX);
        }

        /// <summary>
        /// Add a vertex with optional color information
        /// </summary>
        /// <param name="p">Vertex3d location</param>
        /// <param name="col">A color value for the vertex</param>
        public virtual void AddVertex(Vector3 p, Color col)
        {
            // The vertex is added before its colour so that the colour lands at the same index as
            // its vertex; the colour list must stay in step with the vertex list.
            base.AddVertex(p);
            AddColor(col);
        }

        /// <summary>
        /// Add a vertex with optional color and normal information
        /// </summary>
        /// <param name="p">Vertex 3d location</param>
        /// <param name="col">A color value for the vertex</param>
        /// <param name="normal">Vertex normal</param>
        public virtual void AddVertex(Vector3 p, Color col, Vector3 normal)
        {
            base.AddVertex(p);
            AddColor(col);
            AddNormal(normal);
            // Adding a normal marks normals as pending, so later processing knows they still have
            // to be handled.
            this.NormalsPending = true;
        }

        public virtual void AddVertex(Vector3 p, Vector3 normal)
        {
            // A vertex given only a normal is coloured black, keeping the colour list the same
            // length as the vertex list.
            AddVertex(p, Color.Black, normal);
        }

        public virtual void AddVertex(Vector3 p)
        {
            AddVertex(p, Color.Black);
        }

        /// <summary>
        /// Marks subsequent tokens and associates it with the specified object
        /// </summary>
        /// <param name="color">The color applied from the current vertex on</param>
        public int MarkObject(Color color)
        {
            // The colour is stored at the current object vertex count, so it applies from the next
            // vertex added onwards.
            base.SetColor(color, base.ObjectVertexCount);
            return MarkObject();
        }

        internal void ApplyColorIndex(byte a)
        {
            // A different index clears the dirty flag, so the new value is always applied; the
            // same index with the flag already set returns early.
            if (a != ColorIndex)
                this.ColorsDirty = false;

            if (this.ColorsDirty == true)
                return;

            ColorIndex = a;
            SetAlpha(a);

            this.ColorsDirty = true;
        }

        internal override uint DrawSelf(Viewport view, byte p, uint oldPointer, bool identify)
        {
            if (ColorIndex != p)
                this.ColorsDirty = false;

            // The colour index is reapplied only when the index passed to draw differs from the
            // stored one or the colours are not yet marked.
            if (this.ColorsDirty == false)
                ApplyColorIndex(p);

            return base.DrawSelf(view, p, oldPointer, identify);
        }
    }
}
