/*
 * A third type sharing the signature of DrawBuffersPointer.
 */
namespace Support
{
	internal delegate void DrawBuffersPointerArb(int n, System.IntPtr bufs);
}
