using System;
using System.Drawing;
using System.Windows.Forms;

using Fenrivia.Graphics3D;
using Fenrivia.Graphics3D.Base;
using Graphics3D.OpenGL;

namespace Support
{
	/// <summary>
	/// Pan and zoom of the view modes. The bounds are in client pixels with Y growing upward:
	/// NormalizedBounds and OriginalBounds cover the client area, ViewBounds is the part of it
	/// that is shown, and Center is the middle of ViewBounds.
	/// </summary>
	internal partial class ViewportState
	{
		/// <summary>
		/// Fits the bounds to a new client size. The first size shows the whole area; later sizes
		/// keep the zoom and the centre.
		/// </summary>
		public void Resize(int width, int height, Viewport viewer)
		{
			if (width <= 0 || height <= 0)
				return;
			RectangleF old = normalizedBounds;
			normalizedBounds = new RectangleF(0f, 0f, width, height);
			originalBounds = normalizedBounds;
			if (old.Width <= 0f || old.Height <= 0f || viewBounds.Width <= 0f || viewBounds.Height <= 0f)
			{
				viewBounds = originalBounds;
				center = new Vector2f(width / 2f, height / 2f);
			}
			else
			{
				viewBounds.Width = viewBounds.Width * width / old.Width;
				viewBounds.Height = viewBounds.Height * height / old.Height;
				viewBounds.X = center.X - viewBounds.Width / 2f;
				viewBounds.Y = center.Y - viewBounds.Height / 2f;
			}
			OnViewChanged();
		}

		/// <summary>
		/// Multiplies the current matrix by the pan and zoom, so that ViewBounds fills the area
		/// that NormalizedBounds fills without it. Called on the projection matrix before the
		/// projection itself.
		/// </summary>
		public void Resize()
		{
			if (normalizedBounds.Width <= 0f || normalizedBounds.Height <= 0f || viewBounds.Width <= 0f || viewBounds.Height <= 0f)
				return;
			float cx = 2f * (viewBounds.X + viewBounds.Width / 2f - normalizedBounds.X) / normalizedBounds.Width - 1f;
			float cy = 2f * (viewBounds.Y + viewBounds.Height / 2f - normalizedBounds.Y) / normalizedBounds.Height - 1f;
			GlApi.Scalef(normalizedBounds.Width / viewBounds.Width, normalizedBounds.Height / viewBounds.Height, 1f);
			GlApi.Translatef(-cx, -cy, 0f);
		}

		/// <summary>
		/// Starts a pan, zoom or zoom window at the pressed point.
		/// </summary>
		public void MouseDown(MouseEventArgs e)
		{
			firstOffset = new Vector2f(e.X, e.Y);
			secondOffset = firstOffset;
			previousBounds = viewBounds;
		}

		/// <summary>
		/// Applies the drag step since the last position as AnchorMode says: Pan moves the view
		/// with the mouse, Zoom magnifies by 1 % per pixel dragged up, ZoomWindow only follows the
		/// corner until MouseUp.
		/// </summary>
		public void MouseMove(MouseEventArgs e)
		{
			int dx = e.X - (int)secondOffset.X;
			int dy = e.Y - (int)secondOffset.Y;
			secondOffset = new Vector2f(e.X, e.Y);
			switch (anchorMode)
			{
				case ViewportAnchor.Pan:
					Move(dx, dy);
					break;
				case ViewportAnchor.Zoom:
					Zoom((float)Math.Pow(1.01, -dy));
					break;
			}
		}

		/// <summary>
		/// Ends a drag. A zoom window shows the dragged box, centred, as large as the view allows.
		/// </summary>
		public void MouseUp()
		{
			if (anchorMode == ViewportAnchor.ZoomWindow && normalizedBounds.Width > 0f && normalizedBounds.Height > 0f)
			{
				float boxWidth = Math.Abs(secondOffset.X - firstOffset.X);
				float boxHeight = Math.Abs(secondOffset.Y - firstOffset.Y);
				if (boxWidth > 2f && boxHeight > 2f)
				{
					float factor = viewBounds.Width / normalizedBounds.Width;
					float cx = viewBounds.X + (firstOffset.X + secondOffset.X) / 2f * factor;
					float cy = viewBounds.Y + (normalizedBounds.Height - (firstOffset.Y + secondOffset.Y) / 2f) * factor;
					center = new Vector2f(cx, cy);
					Zoom(Math.Min(normalizedBounds.Width / boxWidth, normalizedBounds.Height / boxHeight));
				}
			}
			anchorMode = ViewportAnchor.None;
		}

		/// <summary>
		/// Each wheel notch of 120 magnifies by 10 %; a negative delta shrinks.
		/// </summary>
		public void MouseWheel(int delta)
		{
			MouseWheel(delta, 1);
		}

		/// <summary>
		/// Zooms by the wheel, with scale notches for each notch turned.
		/// </summary>
		public void MouseWheel(int delta, int scale)
		{
			Zoom((float)Math.Pow(1.1, delta / 120.0 * scale));
		}

		/// <summary>
		/// Magnifies the view by factor about its centre.
		/// </summary>
		private void Zoom(float factor)
		{
			if (factor <= 0f)
				return;
			viewBounds.Width /= factor;
			viewBounds.Height /= factor;
			viewBounds.X = center.X - viewBounds.Width / 2f;
			viewBounds.Y = center.Y - viewBounds.Height / 2f;
			OnViewChanged();
		}

		/// <summary>
		/// Moves the shown content by dx pixels to the right and dy pixels down.
		/// </summary>
		public void Move(int dx, int dy)
		{
			float factor = normalizedBounds.Width > 0f ? viewBounds.Width / normalizedBounds.Width : 1f;
			viewBounds.X -= dx * factor;
			viewBounds.Y += dy * factor;
			center = new Vector2f(viewBounds.X + viewBounds.Width / 2f, viewBounds.Y + viewBounds.Height / 2f);
			OnViewChanged();
		}

		/// <summary>
		/// Shows the whole area again, with no pan or zoom.
		/// </summary>
		public void Reset()
		{
			viewBounds = originalBounds;
			center = new Vector2f(originalBounds.X + originalBounds.Width / 2f, originalBounds.Y + originalBounds.Height / 2f);
			OnViewChanged();
		}

		/// <summary>
		/// Turns a client point into the point of NormalizedBounds that is shown there.
		/// </summary>
		public void WorldToScreen(ref float x, ref float y)
		{
			if (normalizedBounds.Width <= 0f || normalizedBounds.Height <= 0f)
				return;
			x = viewBounds.X + (x - normalizedBounds.X) * viewBounds.Width / normalizedBounds.Width;
			y = viewBounds.Y + (y - normalizedBounds.Y) * viewBounds.Height / normalizedBounds.Height;
		}

		private void OnViewChanged()
		{
			EventHandler handler = viewChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
