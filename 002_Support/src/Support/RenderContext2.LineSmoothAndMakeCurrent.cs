using System.Windows.Forms;
using Graphics3D.OpenGL;

namespace Support
{
	internal partial class RenderContext2
	{
		/// <summary>
		/// Whether smoothing is switched on with the line-smooth capability itself; when false,
		/// only the smoothing hints are set. Fixed when the context is made.
		/// </summary>
		public bool SupportsLineSmooth
		{
			get
			{
				return optionFlag;
			}
		}

		/// <summary>
		/// Makes the rendering context current on the calling thread, drawing into the window's
		/// device context. GL calls, and the loading of GL entry points, need a current context.
		/// </summary>
		void MakeCurrent()
		{
			wgl.MakeCurrent(deviceContext, glContext);
		}

		/// <summary>
		/// Releases a control that was made only for this call.
		/// </summary>
		void DisposeControl(Control control)
		{
			control.Dispose();
		}
	}
}
