/*
 * The form of DrawBuffers, with bufs passed as an IntPtr.
 */
namespace Support
{
	internal delegate void DrawBuffersPointer(int n, System.IntPtr bufs);
}
