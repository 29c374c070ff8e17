/*
 * A count n and an Int32 array that the callee can write into.
 */
namespace Support
{
	internal delegate void GenBuffers(int n, System.Int32[] buffers);
}
