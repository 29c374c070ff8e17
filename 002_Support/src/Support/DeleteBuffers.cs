/*
 * Void delegate taking a count n and an Int32 array of buffers.
 */
namespace Support
{
	internal delegate void DeleteBuffers(int n, System.Int32[] buffers);
}
