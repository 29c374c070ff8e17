/*
 * Same signature as DrawBuffers under another delegate type name.
 */
namespace Support
{
	internal delegate void DrawBuffersAlt(int n, System.Int32[] bufs);
}
