/*
 * Void delegate taking x, y, width and height, then an int named itype.
 */
namespace Support
{
	internal delegate void CopyPixels(int x, int y, int width, int height, int itype);
}
