namespace Fenrivia.Graphics3D.Interfaces {
   using System.Drawing;
   using Fenrivia.Graphics3D.Base;
   /// <summary>
   /// This is the base contract shared by entities and their children. Parent is typed IEntity, so
   /// only a full entity can hold children.
   /// </summary>
   public interface IEntityBase : IObject
   {
      void Initialize(Viewport viewer);

      #region == LOCAL PICK ==
      /// <summary>
      /// Convert a window (screen) coordinate to a normal world coordinate
      /// </summary>
      /// <param name="viewer"></param>
      /// <param name="win"></param>
      /// <param name="localPick">the picked entity</param>
      /// <returns></returns>
      Vector3 WindowToWorld(Viewport viewer, System.Drawing.Point win, int localPick);
      /// <summary>
      /// Convert a window (screen) coordinate to a normal world coordinate and a normal vector
      /// index 1: the output point
      /// index 0: the normal vector
      /// </summary>
      /// <param name="viewer"></param>
      /// <param name="win"></param>
      /// <param name="localPick">the picked entity</param>
      /// <returns></returns>
      Vector3[] WindowToWorldWithNormal(Viewport viewer, Point win, int localPick);
      #endregion

      IEntity Parent { get; set; }
      /// <summary>
      /// The outs map this object's own local pick to the child's local pick and the child's index.
      /// Read them only from this call's result.
      /// </summary>
      IEntityBase GetPickedChildObject(int myLocalPick, out int childLocalPick, out int childObjectIndex);
      uint Draw(Viewport viewer, byte alpha, uint pickingStart, bool markPicked, bool drawOpaque);
      void DrawForShadowSimple(Viewport viewer);
      void DrawForShadowMap(Viewport viewer);
      /// <summary>
      /// This takes the same pickingStart and returns the same uint type as Draw, so both passes
      /// can share one pick numbering.
      /// </summary>
      uint DrawForPicking(Viewport viewer, uint pickingStart);
      void DrawForRealTimeDisplay(Viewport viewer);
      void SetSkipOperation(Operations op, bool toSkip);
      bool SkipOperation(Operations op);

      uint LastPick { get; set; }
      uint FirstPick { get; set; }
      Cube GetBoundingBox();
      int nObject { get; }
   }
}
