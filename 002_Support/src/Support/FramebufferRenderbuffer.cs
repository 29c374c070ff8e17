/*
 * Four ints: target, attachment, renderbuffertarget and renderbuffer.
 */
namespace Support
{
	internal delegate void FramebufferRenderbuffer(int target, int attachment, int renderbuffertarget, int renderbuffer);
}
