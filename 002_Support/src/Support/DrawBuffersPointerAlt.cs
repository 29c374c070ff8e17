/*
 * Same signature as DrawBuffersPointer, declared as its own type.
 */
namespace Support
{
	internal delegate void DrawBuffersPointerAlt(int n, System.IntPtr bufs);
}
