/*
 * Identical signature to BufferSubDataBytes, but a distinct delegate type all the same.
 */
namespace Support
{
	internal delegate void BufferSubDataBytesAlt(int target, int offset, int size, byte[] data);
}
