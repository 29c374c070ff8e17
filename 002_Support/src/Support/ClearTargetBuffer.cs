/*
 * Void delegate whose only argument is an int named target.
 */
namespace Support
{
	internal delegate void ClearTargetBuffer(int target);
}
