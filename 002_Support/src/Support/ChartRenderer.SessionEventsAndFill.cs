using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Support
{
	internal partial class ChartRenderer
	{
		/// <summary>
		/// A new session with no file behind it.
		/// </summary>
		private Session CreateSession()
		{
			return new Session(null);
		}

		private void OnProgressed(object sender, EventArgs e)
		{
			RaiseChanged(e);
		}

		private void OnStopped(object sender, EventArgs e)
		{
			RaiseChanged(e);
		}

		private void OnStarted(object sender, EventArgs e)
		{
			RaiseChanged(e);
		}

		private void OnFailed(object sender, EventArgs e)
		{
			RaiseChanged(e);
		}

		/// <summary>
		/// Passes a session event on to the renderer's listeners.
		/// </summary>
		private void RaiseChanged(EventArgs e)
		{
			ChangeHandler handler = Changed;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Fills the given area from now on: with the foreground colour when solid, otherwise with
		/// a hatch of the foreground over the background.
		/// </summary>
		private void ApplyFill(Extents area, bool solid)
		{
			ClipArea = area;
			if (solid)
			{
				solidBrush = new SolidBrush(Foreground);
				fillBrush = solidBrush;
			}
			else
			{
				fillBrush = new HatchBrush(HatchStyle.Percent50, Foreground, Background);
			}
		}
	}
}
