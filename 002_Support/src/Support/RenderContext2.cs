/*
 * Creates a Win32 OpenGL rendering context bound to a Windows Forms control and releases it on
 * Dispose. The constructor loads the OpenGL library only while the shared GlFunctionDelegates
 * handle is still zero, then takes the control's device context and sets a pixel format described
 * by values from the manifest loader. It then creates the context, makes it current and, when the
 * loader's flag says so, loads the function entry points. Dispose unbinds, deletes and releases in
 * the reverse order.
 */
using System;
using System.Windows.Forms;
using Graphics3D.OpenGL;

namespace Support
{
	internal partial class RenderContext2 : IDisposable
	{
		nint	deviceContext;
		nint	glContext;
		nint	windowHandle;
		internal bool fixedFormatEnabled;
		internal int fixedFormatIndex;
		bool	optionFlag;

		public RenderContext2(Control control)
		{
			optionFlag	= Graphics3DManifestLoader.hyd(94617) != 0;

			DisposeControl(new System.Windows.Forms.UserControl());
			bool initDelegates	= Graphics3DManifestLoader.hyd(94621) != 0;

			// Get the window handle
			windowHandle	= control.Handle;

			// NativeHandleD is reached through the type, so the library load runs only for the
			// first context in the process; later contexts keep the initDelegates value read
			// above.
			if (GlFunctionDelegates.NativeHandleD == System.IntPtr.Zero)
			{
				// Get the DLL handle 
				GlFunctionDelegates.NativeHandleD	= Graphics3D.OpenGL.windows.Kernel32_LoadLibrary(Graphics3DManifestLoaderAlt.hyh(30576));

				initDelegates	= Graphics3DManifestLoader.hyd(94625) != 0;
			}

			deviceContext	= Graphics3D.OpenGL.windows.User32_GetDC(windowHandle);

			// Setup the Pixel format
			Graphics3D.OpenGL.PIXELFORMATDESCRIPTOR px;
			px	= new PIXELFORMATDESCRIPTOR();
			px.nSize			= (short)Graphics3DManifestLoader.hyd(94629);
			px.nVersion			= (short)Graphics3DManifestLoader.hyd(94633);
			px.dwFlags			= Graphics3DManifestLoader.hyd(94637);
			px.iPixelType		= (byte)Graphics3DManifestLoader.hyd(94641);
			px.cColorBits		= (byte)Graphics3DManifestLoader.hyd(94645);
			px.cRedBits			= (byte)Graphics3DManifestLoader.hyd(94649);
			px.cRedShift		= (byte)Graphics3DManifestLoader.hyd(94653);
			px.cGreenBits		= (byte)Graphics3DManifestLoader.hyd(94657);
			px.cGreenShift		= (byte)Graphics3DManifestLoader.hyd(94661);
			px.cBlueBits		= (byte)Graphics3DManifestLoader.hyd(94665);
			px.cBlueShift		= (byte)Graphics3DManifestLoader.hyd(94669);
			px.cAlphaBits		= (byte)Graphics3DManifestLoader.hyd(94673);
			px.cAlphaShift		= (byte)Graphics3DManifestLoader.hyd(94677);
			px.cAccumBits		= (byte)Graphics3DManifestLoader.hyd(94681);
			px.cAccumRedBits	= (byte)Graphics3DManifestLoader.hyd(94685);
			px.cAccumGreenBits	= (byte)Graphics3DManifestLoader.hyd(94689);
			px.cAccumBlueBits	= (byte)Graphics3DManifestLoader.hyd(94693);
			px.cAccumAlphaBits	= (byte)Graphics3DManifestLoader.hyd(94697);
			px.cDepthBits		= (byte)Graphics3DManifestLoader.hyd(94701);
			px.cStencilBits		= (byte)Graphics3DManifestLoader.hyd(94705);
			px.cAuxBuffers		= (byte)Graphics3DManifestLoader.hyd(94709);
			px.iLayerType		= (byte)Graphics3DManifestLoader.hyd(94713);
			px.bReserved		= (byte)Graphics3DManifestLoader.hyd(94717);
			px.dwLayerMask		= Graphics3DManifestLoader.hyd(94721);
			px.dwVisibleMask	= Graphics3DManifestLoader.hyd(94725);
			px.dwDamageMask		= Graphics3DManifestLoader.hyd(94729);

			// Get the ID for the closest matching pixel format
			int formatIndex	= Graphics3DManifestLoader.hyd(94733);
			// With a fixed format the stored index is used as is, and GDI is not asked for a
			// closest match.
			if (!fixedFormatEnabled)
			{
				formatIndex	= Graphics3D.OpenGL.windows.GDI32_ChoosePixelFormat(deviceContext, ref px);
			}
			else
			{
				formatIndex	= fixedFormatIndex;
			}

			// Set the closest matching pixel format
			int setResult	= Graphics3D.OpenGL.windows.GDI32_SetPixelFormat(deviceContext, formatIndex, ref px);

			// Create the rendering context
			glContext	= Graphics3D.OpenGL.wgl.CreateContext(deviceContext);
			// The new context is made current before LoadEntryPoints runs, so entry points are
			// loaded with this context active.
			MakeCurrent();
			if (initDelegates)
			{
				GlFunctionDelegates.LoadEntryPoints();
			}
		}

		public nint DeviceContext
		{
			get
			{
				return deviceContext;
			}
		}

		public nint GlContext
		{
			get
			{
				return glContext;
			}
		}

		#region IDisposable Members

		public void Dispose()
		{
			// Detaches the calling thread's current context before the context is deleted.
			int makeCurrentResult	= Graphics3D.OpenGL.wgl.MakeCurrent(deviceContext, System.IntPtr.Zero);
			{
				if (glContext != System.IntPtr.Zero)
				{
					// Delete the rendering context
					int deleteAgainResult	= Graphics3D.OpenGL.wgl.DeleteContext(glContext);
				}
				// The release is guarded by the same glContext check as the delete, so either both
				// run or neither does.
				if (glContext != System.IntPtr.Zero)
				{
					// Release the device context
					nint releaseResult	= Graphics3D.OpenGL.windows.User32_ReleaseDC(windowHandle, deviceContext);
				}
				// Zeroing both handles makes a second Dispose skip the delete and the release, and
				// DeviceContext and GlContext return zero from then on.
				glContext	= System.IntPtr.Zero;
				deviceContext	= System.IntPtr.Zero;
			}
		}

		#endregion

		public bool HasFixedFormat
		{
			get
			{
				return fixedFormatEnabled;
			}
		}
	}
}
