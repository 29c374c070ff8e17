/*
 * Five ints, from target to level, the same as FramebufferTexture2D.
 */
namespace Support
{
	internal delegate void FramebufferTexture1D(int target, int attachment, int textarget, int texture, int level);
}
