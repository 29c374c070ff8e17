using System;
using System.Runtime.InteropServices;

namespace Graphics3D.OpenGL
{ 
    /// <summary>
    /// The color array is a managed array, so it does not lay out inline as in native memory.
    /// </summary>
    public struct BITMAPINFO
    {
        public BITMAPINFOHEADER bmiHeader;      // BITMAPINFOHEADER
        public RGBQUAD[] bmiRGBQUADArray;
    };

    /// <summary>
    /// Metrics of one outline-font glyph: its box size, origin and advance.
    /// </summary>
    public struct GLYPHMETRICSFLOAT
    {
        public float gmfBlackBoxX;
        public float gmfBlackBoxY;
        public POINTFLOAT gmfptGlyphOrigin;
        /// <summary>
        /// The cell increments give the advance to the next glyph's origin.
        /// </summary>
        public float gmfCellIncX;
        public float gmfCellIncY;
    }

    public struct POINTFLOAT
    {
        public float x;
        public float y;
    }

    /// <summary>
    /// Field order is blue, green, red, then a reserved byte.
    /// </summary>
    public struct RGBQUAD
    {
        public byte rgbBlue;
        public byte rgbGreen;
        public byte rgbRed;
        public byte rgbReserved;
    }

    /// <summary>
    /// Pairs a device-context value with swap flags.
    /// </summary>
    public struct WGLSWAP
    {
        public int hdc;
        public int uiFlags;
    }

    /// <summary>
    /// The WGL calls of opengl32: rendering contexts, GL entry points and font display lists.
    /// On other systems the library's .dll.config maps opengl32 to a native stand-in.
    /// </summary>
    public class wgl
    {
        /// <summary>
        /// Creates a rendering context for the device context, whose pixel format must be set.
        /// Zero on failure.
        /// </summary>
        [DllImport("opengl32", EntryPoint = "wglCreateContext", SetLastError = true)]
        public static extern IntPtr CreateContext(IntPtr hdc);

        /// <summary>
        /// Makes the context current on this thread, drawing into the device context. Zero for
        /// both makes no context current. Non-zero on success.
        /// </summary>
        [DllImport("opengl32", EntryPoint = "wglMakeCurrent", SetLastError = true)]
        public static extern int MakeCurrent(IntPtr hdc, IntPtr hglrc);

        /// <summary>
        /// Deletes a rendering context; non-zero on success.
        /// </summary>
        [DllImport("opengl32", EntryPoint = "wglDeleteContext", SetLastError = true)]
        public static extern int DeleteContext(IntPtr hglrc);

        /// <summary>
        /// The address of a GL function of the current context, or zero. It needs a current
        /// context.
        /// </summary>
        [DllImport("opengl32", EntryPoint = "wglGetProcAddress", CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern IntPtr GetProcAddress(string lpszProc);

        /// <summary>
        /// Builds count display lists, from listBase on, holding the bitmaps of the glyphs first
        /// to first + count - 1 of the font selected into the device context. 1 on success.
        /// </summary>
        [DllImport("opengl32", EntryPoint = "wglUseFontBitmapsW", ExactSpelling = true, SetLastError = true)]
        public static extern int UseFontBitmapsW(IntPtr hdc, int first, int count, int listBase);

        /// <summary>
        /// Builds count display lists, from listBase on, holding the glyphs first to
        /// first + count - 1 of the selected font as geometry, and writes each glyph's metrics
        /// into gmf (which needs count entries). 1 on success.
        /// </summary>
        [DllImport("opengl32", EntryPoint = "wglUseFontOutlinesW", ExactSpelling = true, SetLastError = true)]
        public static extern int UseFontOutlinesW(IntPtr hdc, int first, int count, int listBase, float deviation, float extrusion, int format, [Out][MarshalAs(UnmanagedType.LPArray)] GLYPHMETRICSFLOAT[] gmf);
    }
}
