/*
 * A third delegate type with exactly the signature of DrawBuffers.
 */
namespace Support
{
	internal delegate void DrawBuffersArb(int n, System.Int32[] bufs);
}
