/*
 * Takes an int mode and a count, with no first argument.
 */
namespace Support
{
	internal delegate void DrawArrayCount(int mode, int count);
}
