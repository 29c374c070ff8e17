/*
 * Width, height, format and itype ints, then the pixels as bytes.
 */
namespace Support
{
	internal delegate void DrawPixelsBytes(int width, int height, int format, int itype, System.Byte[] pixels);
}
