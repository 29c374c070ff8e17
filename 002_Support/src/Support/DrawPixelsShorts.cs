/*
 * The form of DrawPixelsBytes, with the pixels as an Int16 array.
 */
namespace Support
{
	internal delegate void DrawPixelsShorts(int width, int height, int format, int itype, System.Int16[] pixels);
}
