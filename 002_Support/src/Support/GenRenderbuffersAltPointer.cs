/*
 * The form of GenRenderbuffersAlt, with the renderbuffers given as an IntPtr.
 */
namespace Support
{
	internal delegate void GenRenderbuffersAltPointer(int n, System.IntPtr renderbuffers);
}
