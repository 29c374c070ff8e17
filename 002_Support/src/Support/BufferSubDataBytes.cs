/*
 * Void delegate passing int target, offset and size plus a managed byte array.
 */
namespace Support
{
	internal delegate void BufferSubDataBytes(int target, int offset, int size, byte[] data);
}
