/*
 * Takes an int stride and the flags as an IntPtr.
 */
namespace Support
{
	internal delegate void EdgeFlagPointer(int stride, System.IntPtr pointer);
}
