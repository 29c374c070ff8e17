/*
 * The form of GenFramebuffers, with the framebuffers given as an IntPtr.
 */
namespace Support
{
	internal delegate void GenFramebuffersPointer(int n, System.IntPtr framebuffers);
}
