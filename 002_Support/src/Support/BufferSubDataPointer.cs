/*
 * Like BufferSubDataBytes, but the data goes as a raw IntPtr instead.
 */
namespace Support
{
	internal delegate void BufferSubDataPointer(int target, int offset, int size, System.IntPtr data);
}
