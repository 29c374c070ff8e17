using System.Runtime.InteropServices;

namespace Graphics3D.OpenGL
{
	/// <summary>
	/// The Win32 description of an overlay or underlay plane of a pixel format, as
	/// wglDescribeLayerPlane fills it. crTransparent is a COLORREF (0x00BBGGRR).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct LAYERPLANEDESCRIPTOR
	{
		public short nSize;
		public short nVersion;
		public int dwFlags;
		public byte iPixelType;
		public byte cColorBits;
		public byte cRedBits;
		public byte cRedShift;
		public byte cGreenBits;
		public byte cGreenShift;
		public byte cBlueBits;
		public byte cBlueShift;
		public byte cAlphaBits;
		public byte cAlphaShift;
		public byte cAccumBits;
		public byte cAccumRedBits;
		public byte cAccumGreenBits;
		public byte cAccumBlueBits;
		public byte cAccumAlphaBits;
		public byte cDepthBits;
		public byte cStencilBits;
		public byte cAuxBuffers;
		public byte iLayerPlane;
		public byte bReserved;
		public int crTransparent;
	}
}
