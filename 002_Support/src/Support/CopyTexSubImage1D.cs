/*
 * Six ints: target, level and xoffset, then x, y and width.
 */
namespace Support
{
	internal delegate void CopyTexSubImage1D(int target, int level, int xoffset, int x, int y, int width);
}
