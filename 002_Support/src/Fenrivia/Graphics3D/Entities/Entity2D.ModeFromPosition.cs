using System;
using System.Drawing;

using Graphics3D.OpenGL;

using Fenrivia.Graphics3D.Base;

using Vector2 = Fenrivia.Graphics3D.Base.Vector2;

namespace Fenrivia.Graphics3D.Entities {
	public partial class Entity2D {

		/// <summary>
		/// Version and tag of the saved block
		/// </summary>
		internal const uint VERSION = 0;
		internal const string TypeName = "Entity2D";

		/// <summary>
		/// Distance in pixels within which the pointer takes an edge or a corner handle.
		/// </summary>
		internal const double HandleReach = 5.0;

		/// <summary>
		/// Tells what a drag from the window point would do: a corner or an edge near the
		/// pointer resizes, the inside moves the element, and anywhere else gives None. The edge
		/// at the placement's Y position is the one MoveTop drags.
		/// </summary>
		public virtual InteractionMode GetModeFromPosition(Viewport viewer, Point win) {
			if (!EnableInteraction)
				return InteractionMode.None;

			Vector2 p = GLRender.ScreenToViewportPoint(viewer, win);
			Rect r = GetScreenRect(viewer);
			double x0 = r.Left;
			double x1 = r.Left + r.Width;
			double y0 = r.Bottom;
			double y1 = r.Bottom + r.Height;

			if (p.X < x0 - HandleReach || p.X > x1 + HandleReach || p.Y < y0 - HandleReach || p.Y > y1 + HandleReach)
				return InteractionMode.None;

			bool left = Math.Abs(p.X - x0) <= HandleReach;
			bool right = Math.Abs(p.X - x1) <= HandleReach;
			bool top = Math.Abs(p.Y - y0) <= HandleReach;
			bool bottom = Math.Abs(p.Y - y1) <= HandleReach;

			if (top && left)
				return InteractionMode.MoveTopLeft;
			if (top && right)
				return InteractionMode.MoveTopRight;
			if (bottom && left)
				return InteractionMode.MoveBottomLeft;
			if (bottom && right)
				return InteractionMode.MoveBottomRight;
			if (left)
				return InteractionMode.MoveLeft;
			if (right)
				return InteractionMode.MoveRight;
			if (top)
				return InteractionMode.MoveTop;
			if (bottom)
				return InteractionMode.MoveBottom;
			return InteractionMode.Move;
		}
	}
}
