/*
 * Five ints, target, internalformat, x, y and width, with no return value.
 */
namespace Support
{
	internal delegate void CopyColorTable(int target, int internalformat, int x, int y, int width);
}
