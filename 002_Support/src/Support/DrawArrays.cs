/*
 * Three ints, mode, first and count; returns nothing.
 */
namespace Support
{
	internal delegate void DrawArrays(int mode, int first, int count);
}
