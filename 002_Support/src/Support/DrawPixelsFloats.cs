/*
 * The form of DrawPixelsBytes, with the pixels as a Single array.
 */
namespace Support
{
	internal delegate void DrawPixelsFloats(int width, int height, int format, int itype, System.Single[] pixels);
}
