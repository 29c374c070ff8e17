/*
 * The form of GenBuffersAlt, with the buffers passed as an IntPtr.
 */
namespace Support
{
	internal delegate void GenBuffersAltPointer(int n, System.IntPtr buffers);
}
