/*
 * Declares the contract for a scene entity that adds visibility, picking flags, a transformation
 * matrix, translation and rotation, and a parent/child hierarchy to IEntityBase's drawing and
 * picking members. It also declares events for invalidation and view updates, and DXF export to a
 * TextWriter.
 */
using System.IO;
using Fenrivia.Graphics3D.Base;
namespace Fenrivia.Graphics3D.Interfaces {
   public interface IEntity : IEntityBase, IObject
   {
      bool Visible { get; set; }
      bool AutoSortChild { get; set; }
      bool Picked { get; set; }
      bool PickValid { get; set; }
      bool CanPick { get; set; }
      double DistanceToScreen { get; set; }
      Vector3 QueriedCoordinate { get; set; }
      int QueriedLocalObject { get; set; }
      IClip Clip { get; set; }
      int Transparency { get; set; }
      bool ShowSilhouette { get; set; }
      Matrix4 Transformation { get; set; }
      string ToolTip { get; set; }

      void Translate(double x, double y, double z);
      void Translate(Vector3 dv);
      void Rotate(Vector3 dir, double angle);
      void Rotate(Vector3 ori, Vector3 dir, double angle);

      void UpdateView(Viewport viewer);
      /// <summary>
      /// Children are typed IEntityBase, whose Parent property is an IEntity, so a child can refer
      /// back to the entity that holds it.
      /// </summary>
      void AddChild(IEntityBase e);
      void RemoveChild(IEntityBase e);
      int ChildCount { get; }

      IEntityBase GetChild(int i);

      event System.EventHandler TriggersInvalidate;
      event System.EventHandler TriggersUpdateView;
      void ValidateTransformation();

      /// <summary>
      /// Takes the same viewport, window point and int local pick as IEntityBase.WindowToWorld, but
      /// returns a list of strings.
      /// </summary>
      System.Collections.Generic.List<string> Query(Viewport viewer, System.Drawing.Point win, int localPick);

      void Resize(Viewport viewer);

      void WriteDXF(TextWriter tw);
   }
}
