/*
 * Same signature as BufferSubDataPointer, declared as its own delegate type.
 */
namespace Support
{
	internal delegate void BufferSubDataPointerAlt(int target, int offset, int size, System.IntPtr data);
}
