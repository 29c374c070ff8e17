/*
 * Takes a count n and an Int32 array named bufs, with no result.
 */
namespace Support
{
	internal delegate void DrawBuffers(int n, System.Int32[] bufs);
}
