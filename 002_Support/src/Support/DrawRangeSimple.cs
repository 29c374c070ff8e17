/*
 * Four ints, mode, start, end and count, with no indices.
 */
namespace Support
{
	internal delegate void DrawRangeSimple(int mode, int start, int end, int count);
}
