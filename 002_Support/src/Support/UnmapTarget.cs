/*
 * Void delegate taking a single int target.
 */
namespace Support
{
	internal delegate void UnmapTarget(int target);
}
