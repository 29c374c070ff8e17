/*
 * Takes one int target, the same shape as BeginTarget.
 */
namespace Support
{
	internal delegate void EndTarget(int target);
}
