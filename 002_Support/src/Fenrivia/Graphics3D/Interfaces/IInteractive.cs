/*
 * Declares the mouse-driven interaction contract. An implementation keeps a mode along with the
 * start, last and current mouse points, and receives the Viewport with each mouse call. MousePress
 * and InteractiveStart take a uint local pick, the same type as the pick values used by
 * IEntityBase drawing. GetModeFromPosition maps a window point to a mode, and GetCursorFromMode
 * maps a mode to a cursor.
 */
namespace Fenrivia.Graphics3D.Interfaces {
   using System.Drawing;
   using System.Windows.Forms;
   /// <summary>
   /// Interface for interactions
   /// </summary>
   public interface IInteractive
   {
      InteractionMode Mode { get; set; }
      Point MouseStartLocation { get; set; }
      Point MouseCurrentLocation { get; set; }
      Point MouseLastLocation { get; set; }
      double DepthZ { get; set; }
      bool EnableInteraction { get; set; }

      bool MouseMove(Viewport viewer, MouseEventArgs e);
      void MouseUp(Viewport viewer, MouseEventArgs e);
      bool MouseWheel(Viewport viewer, MouseEventArgs e);
      bool MousePress(Viewport viewer, MouseEventArgs e, uint localPick);
      void BeforeMousePress(Viewport viewer, MouseEventArgs e);
      void AfterMousePress(Viewport viewer, MouseEventArgs e);
      void InteractiveDraw(Viewport viewer);
      void InteractiveAbort(Viewport viewer, MouseEventArgs e);
      void InteractiveFinish(Viewport viewer, MouseEventArgs e);
      void InteractiveMove(Viewport viewer, MouseEventArgs e);
      void InteractiveStart(Viewport viewer, MouseEventArgs e, uint localPick);
      InteractionMode GetModeFromPosition(Viewport viewer, Point win);
      Cursor GetCursorFromMode(InteractionMode mode);
   }
}
