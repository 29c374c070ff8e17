/*
 * Same signature as DeleteBuffers, declared as its own delegate type.
 */
namespace Support
{
	internal delegate void DeleteBuffersAlt(int n, System.Int32[] buffers);
}
