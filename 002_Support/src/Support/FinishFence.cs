/*
 * Void delegate taking a single int fence.
 */
namespace Support
{
	internal delegate void FinishFence(int fence);
}
