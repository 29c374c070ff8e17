/*
 * Gives every face of a triangle mesh one shared colour. The constructor attaches a
 * DisplayPolygons child. UpdateView feeds that child three vertices with their normals for each
 * face, marks each face with ColorValue and appends the face index to m_list_pObject. Query
 * reports the picked face and its normal. Copy, Save and Restore carry the colour on top of the
 * base mesh data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using Fenrivia.Graphics3D.Base;
using Fenrivia.Graphics3D.Professional.Display;
using Fenrivia.Graphics3D.IO;
using Fenrivia.Graphics3D.Interfaces;

namespace Fenrivia.Graphics3D.Entities
{
  public class TriMeshWithSingleColor : TriMeshBase
  {
    
    internal const UInt32 SingleColorVersion = 0;

    internal Color ColorValue = Color.Black;

    public TriMeshWithSingleColor() : base()
    {
      // UpdateView casts DisplayObject back to DisplayPolygons, so the object created here must
      // stay that type.
      DisplayObject = new DisplayPolygons();
      AddChild(DisplayObject);
    }

    public override void UpdateView(Viewport viewer)
    {
      base.UpdateView(viewer);

      DisplayPolygons pd = DisplayObject as DisplayPolygons;
      int iFaceVert = 0;
      for(int iFace = 0; iFace < nFace; iFace++)
      {
        pd.AddVertex(pVert.Array[anPoint.Array[iFaceVert + 0]], pVertNorm[anNorm[iFace, 0]] );
        // The point index steps by 1 per vertex, so each face walks its 3 entries of anPoint; for
        // face 0 it reads entries 0, 1 and 2.
        iFaceVert += 1;
        pd.AddVertex(pVert.Array[anPoint.Array[iFaceVert + 0]], pVertNorm[anNorm[iFace, 1]]);
        iFaceVert += 1;
        pd.AddVertex(pVert.Array[anPoint.Array[iFaceVert + 0]], pVertNorm[anNorm[iFace, 2]]);
        iFaceVert += 1;

        // Every face is marked with the same ColorValue. Its face index is appended in the same
        // order, so each marked object can be traced back to its face.
        int iObj = pd.MarkObject(ColorValue);
        m_list_pObject.Add(iFace);
      }
    }
    
    public override List<string> Query(Viewport viewer, Point win, int localPick)
    {
      List<string> sl = base.Query(viewer, win, localPick);

      // A negative pick, or one at or above nFace, adds nothing beyond the base lines and leaves
      // m_nOldPick unchanged.
      if(localPick >= 0)
      {
        if(localPick < nFace)
        {
          sl.Add("base_plane = " + localPick.ToString());

          Vector3 normal = GetNormal(localPick); 
          sl.Add("normal = [" +
            normal.X.ToString() + ", " + 
            normal.Y.ToString() + ", " +
            normal.Z.ToString());

          m_nOldPick = localPick;
        }
      }

      return sl;
    }
    
    public override void Copy(Fenrivia.Graphics3D.Interfaces.IObject source)
    {
      base.Copy(source);
      try
      {
        // If the source is not this type, the cast throws, the empty catch swallows it, and the
        // current colour is kept after the base copy.
        TriMeshWithSingleColor tms = (TriMeshWithSingleColor)source;
        ColorValue              = tms.ColorValue;
      }
      catch{}
    }
    
    public override void Save(BinaryWriter bw)
    {
      base.Save(bw);

      // The tag string has to match the one in Restore exactly.
      SaveBlock sb = new SaveBlock(bw, SingleColorVersion, "TriMeshWitSingleColor");

      GBinaryWriter.Write(ColorValue, bw);

      sb.SaveFooter(bw);
    }
    
    public override void Restore(BinaryReader br)
    {
      base.Restore(br);

      RestoreBlock rb = new RestoreBlock(br, SingleColorVersion, "TriMeshWitSingleColor");

      ColorValue = GBinaryReader.ReadColor(br);

      rb.RestoreFooter(br);
    }

    #region Properties
    [System.ComponentModel.Category("Appearance"),
    System.ComponentModel.Description("The color of current instance")]
    public virtual Color Color
    {
      get{ return ColorValue;}
      set
      {
        // Setting the colour it already has returns early, so no update event fires.
        if(ColorValue == value) return;

        ColorValue = value;
        TriggersUpdateViewEvent();
      }
    }
    #endregion
  }
}
