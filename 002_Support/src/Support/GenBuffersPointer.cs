/*
 * The form of GenBuffers, with the buffers passed as an IntPtr.
 */
namespace Support
{
	internal delegate void GenBuffersPointer(int n, System.IntPtr buffers);
}
