/*
 * The form of DrawPixelsBytes, with the pixels as an Int32 array.
 */
namespace Support
{
	internal delegate void DrawPixelsInts(int width, int height, int format, int itype, System.Int32[] pixels);
}
