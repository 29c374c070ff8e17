/*
 * A reflection toggle, plus a draw call that takes IEntityBase.Draw's parameters but returns no
 * uint result.
 */
namespace Fenrivia.Graphics3D.Interfaces {
   public interface IReflection
   {
      bool EnableReflection { get; set; }
      void DrawForReflection(Viewport viewer, byte alpha, uint pickingStart, bool markPicked, bool drawOpaque);
   }
}
