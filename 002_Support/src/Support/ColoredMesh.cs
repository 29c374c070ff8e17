/*
 * Renderable Entity that holds line, polygon and colour tables, a scratch ColoredVertex and an
 * eight-slot vertex array. UpdateView only defers to the base Entity.
 */
using Fenrivia.Graphics3D;
using Fenrivia.Graphics3D.Entities;
using Fenrivia.Graphics3D.Base;

namespace Support
{
  class ColoredMesh : Entity
  {
    internal LinesWithColorTable Lines = new LinesWithColorTable();
    internal PolygonsWithColorTable Polygons = new PolygonsWithColorTable();
    internal ColorTable Colors = new ColorTable();
    internal ColoredVertex ScratchVertex;
    /// <summary>
    /// ColoredVertex is a struct, so all eight slots start as default values, and assigning a slot
    /// copies the vertex.
    /// </summary>
    internal ColoredVertex[] Vertices = new ColoredVertex[8];
    public ColoredMesh()
    {
    }    
    public struct ColoredVertex
    {
      public double U;
      public double V;
      public double W;
      public System.Drawing.Color Color;
      public Vector3 Position;
      public ColorSource Source;
      public ColoredVertex(double u, double v, double w, System.Drawing.Color color, Vector3 position, ColorSource source)
      {
        U = u;
        V = v;
        W = w;
        Color = color;
        Position = position;
        Source = source;
      }
    }
    public enum ColorSource : int
    {
      Primary,
      Secondary
    }
    public override void UpdateView(Viewport viewer)
    {
      base.UpdateView(viewer);
    }
  }
}
