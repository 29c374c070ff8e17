/*
 * The form of DeleteBuffersAlt, with the buffers given as an IntPtr.
 */
namespace Support
{
	internal delegate void DeleteBuffersAltPointer(int n, System.IntPtr buffers);
}
