/*
 * A count n and an Int32 array of framebuffers; returns nothing.
 */
namespace Support
{
	internal delegate void GenFramebuffers(int n, System.Int32[] framebuffers);
}
