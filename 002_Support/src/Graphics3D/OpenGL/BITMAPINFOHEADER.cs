using System.Runtime.InteropServices;

namespace Graphics3D.OpenGL
{
	/// <summary>
	/// The Win32 device-independent bitmap header (40 bytes). A positive biHeight means the rows
	/// are stored bottom-up.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct BITMAPINFOHEADER
	{
		public int biSize;
		public int biWidth;
		public int biHeight;
		public short biPlanes;
		public short biBitCount;
		public int biCompression;
		public int biSizeImage;
		public int biXPelsPerMeter;
		public int biYPelsPerMeter;
		public int biClrUsed;
		public int biClrImportant;
	}
}
