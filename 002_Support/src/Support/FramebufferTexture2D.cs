/*
 * Same signature as FramebufferTexture1D, declared as a distinct type.
 */
namespace Support
{
	internal delegate void FramebufferTexture2D(int target, int attachment, int textarget, int texture, int level);
}
