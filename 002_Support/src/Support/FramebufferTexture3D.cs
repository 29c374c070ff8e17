/*
 * The five ints of FramebufferTexture2D plus a trailing zoffset.
 */
namespace Support
{
	internal delegate void FramebufferTexture3D(int target, int attachment, int textarget, int texture, int level, int zoffset);
}
