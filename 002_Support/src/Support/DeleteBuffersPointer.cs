/*
 * The form of DeleteBuffers, with the buffers given as an IntPtr.
 */
namespace Support
{
	internal delegate void DeleteBuffersPointer(int n, System.IntPtr buffers);
}
