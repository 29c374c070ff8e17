/*
 * Delegate type for a void call taking a single int target.
 */
namespace Support
{
	internal delegate void BeginTarget(int target);
}
