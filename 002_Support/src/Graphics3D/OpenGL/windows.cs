using System;
using System.Runtime.InteropServices;

namespace Graphics3D.OpenGL
{
	/// <summary>
	/// The Win32 calls the OpenGL layer needs from kernel32, user32 and gdi32: loading the GL
	/// library, the window's device context, its pixel format, buffer swaps and GDI objects.
	/// On other systems the library's .dll.config maps these DLL names to a native stand-in.
	/// </summary>
	public class windows
	{
		/// <summary>
		/// Loads a DLL by name and returns its module handle, or zero when it cannot be loaded.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "LoadLibrary", CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern IntPtr Kernel32_LoadLibrary(string lpFileName);

		/// <summary>
		/// The address of an exported function of a loaded module, or zero when it has none of
		/// that name.
		/// </summary>
		[DllImport("kernel32", EntryPoint = "GetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
		public static extern IntPtr Kernel32_GetProcAddress(IntPtr hModule, string lpProcName);

		/// <summary>
		/// The device context of a window's client area. Each call must be paired with a
		/// User32_ReleaseDC.
		/// </summary>
		[DllImport("user32", EntryPoint = "GetDC")]
		public static extern IntPtr User32_GetDC(IntPtr hWnd);

		/// <summary>
		/// Releases a device context from User32_GetDC; 1 when it was released.
		/// </summary>
		[DllImport("user32", EntryPoint = "ReleaseDC")]
		public static extern int User32_ReleaseDC(IntPtr hWnd, IntPtr hDC);

		/// <summary>
		/// The 1-based index of the device's pixel format closest to the description, or 0 when
		/// none fits.
		/// </summary>
		[DllImport("gdi32", EntryPoint = "ChoosePixelFormat")]
		public static extern int GDI32_ChoosePixelFormat(IntPtr hdc, ref PIXELFORMATDESCRIPTOR ppfd);

		/// <summary>
		/// Sets the pixel format of the device context; non-zero on success. A window's pixel
		/// format can be set only once.
		/// </summary>
		[DllImport("gdi32", EntryPoint = "SetPixelFormat", SetLastError = true)]
		public static extern int GDI32_SetPixelFormat(IntPtr hdc, int iPixelFormat, ref PIXELFORMATDESCRIPTOR ppfd);

		/// <summary>
		/// Shows the back buffer of a double-buffered device context; non-zero on success.
		/// </summary>
		[DllImport("gdi32", EntryPoint = "SwapBuffers", SetLastError = true)]
		public static extern int GDI32_SwapBuffers(IntPtr hdc);

		/// <summary>
		/// Selects a GDI object (here a font) into the device context and returns the object it
		/// replaces.
		/// </summary>
		[DllImport("gdi32", EntryPoint = "SelectObject")]
		public static extern IntPtr GDI32_SelectObject(IntPtr hdc, IntPtr hgdiobj);

		/// <summary>
		/// Frees a GDI object; non-zero on success.
		/// </summary>
		[DllImport("gdi32", EntryPoint = "DeleteObject")]
		public static extern int GDI32_DeleteObject(IntPtr hObject);
	}
}
