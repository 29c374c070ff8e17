/*
 * Same signature as GenBuffers, declared as its own delegate type.
 */
namespace Support
{
	internal delegate void GenBuffersAlt(int n, System.Int32[] buffers);
}
