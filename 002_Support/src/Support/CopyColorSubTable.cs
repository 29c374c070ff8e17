/*
 * Five int arguments, target, start, x, y and width; returns nothing.
 */
namespace Support
{
	internal delegate void CopyColorSubTable(int target, int start, int x, int y, int width);
}
