/*
 * Void delegate taking one int fence; the array forms are in DeleteFences.
 */
namespace Support
{
	internal delegate void DeleteFence(int fence);
}
