/*
 * The form of GenFramebuffersAlt, with the framebuffers given as an IntPtr.
 */
namespace Support
{
	internal delegate void GenFramebuffersAltPointer(int n, System.IntPtr framebuffers);
}
