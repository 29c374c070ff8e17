/*
 * Five ints, mode, start, end, first and count; returns nothing.
 */
namespace Support
{
	internal delegate void DrawRangeArrays(int mode, int start, int end, int first, int count);
}
