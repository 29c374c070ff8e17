/*
 * The three ints of MultiDrawArrays plus a trailing width.
 */
namespace Support
{
	internal delegate void MultiDrawArraysWidth(int mode, int first, int count, int width);
}
