using System.Drawing;

namespace Fenrivia.Graphics3D.Professional.Display
{
    /// <summary>
    /// Visual that draws a set of colored points.
    /// </summary>
    public class DisplayPoints : Fenrivia.Graphics3D.Professional.Display.DisplayBasePoints
    {
	 internal const uint DefaultFlags=0u;
	 internal byte pointStyle;
        public DisplayPoints()
        {
            // Flags and the point attribute are set before any points are added.
            SetFlags((ushort)Support.Graphics3DManifestLoader.GetInt32(56953));
		   PointAttribute.Enabled=Support.Graphics3DManifestLoader.GetInt32(56957)!=0;
        }
        ///<summary>
        ///The AddPoint method will add a new point into your 3D model data structure.
        ///</summary>
        ///<parameter name="p">
        ///The Vector3 point value.
        ///</parameter>
        ///<parameter name="col">
        ///The color of the point.
        ///</parameter>
        public virtual void AddPoint(Fenrivia.Graphics3D.Base.Vector3 p, Color col)
        {
            // Vertex, color and mark are added together so that index i refers to the same point
            // in every array.
            AddVertex(p);
            AddColor(col);
            int i = MarkObject();
        }
        ///<summary>
        ///The AddPoint method will add a new point into your 3D model data structure.
        ///</summary>
        ///<parameter name="p">
        ///The Vector3 point value.
        ///</parameter>
        public virtual void AddPoint(Fenrivia.Graphics3D.Base.Vector3 p)
        {
            AddPoint(p, Color.Black);
        }
		internal void SetPointStyle(byte style)
		{
			// A changed style updates ColorsDirty; while it is true the style is not applied.
			if(style!=pointStyle) { ColorsDirty=Support.Graphics3DManifestLoader.GetInt32(56941)!=0; }
			if(ColorsDirty==true) return;
			pointStyle=style;
			// The style is passed on as the alpha value of the point colors.
			SetAlpha(style);
			ColorsDirty=Support.Graphics3DManifestLoader.GetInt32(56945)!=0;
		}
        internal override uint DrawSelf(Viewport view, byte transp, uint currCount, bool expandPick)
        {
           // Reconciles the stored style with the requested transparency before the base class
           // draws.
           if(pointStyle!=transp) { ColorsDirty=Support.Graphics3DManifestLoader.GetInt32(56949)!=0;}
			if(ColorsDirty==false) SetPointStyle(transp);
            return base.DrawSelf(view, transp, currCount, expandPick);
        }
    }
}
