/*
 * Takes two ints, target and mode; returns nothing.
 */
namespace Support
{
	internal delegate void SetTargetMode(int target, int mode);
}
