/*
 * The form of InterleavedArraysBytes, with the data passed as an IntPtr.
 */
namespace Support
{
	internal delegate void InterleavedArraysPointer(int stride, int count, System.IntPtr pointer);
}
