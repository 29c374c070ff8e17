/*
 * Int stride and count, then the data as a byte array.
 */
namespace Support
{
	internal delegate void InterleavedArraysBytes(int stride, int count, System.Byte[] pointer);
}
