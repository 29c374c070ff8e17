/*
 * Same signature as GenFramebuffers under another delegate type name.
 */
namespace Support
{
	internal delegate void GenFramebuffersAlt(int n, System.Int32[] framebuffers);
}
