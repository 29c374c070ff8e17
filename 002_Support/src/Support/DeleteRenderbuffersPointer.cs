/*
 * The form of DeleteRenderbuffers, with the renderbuffers given as an IntPtr.
 */
namespace Support
{
	internal delegate void DeleteRenderbuffersPointer(int n, System.IntPtr renderbuffers);
}
