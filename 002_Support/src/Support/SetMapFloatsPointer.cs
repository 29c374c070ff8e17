/*
 * The form of SetMapFloats, with the points passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetMapFloatsPointer(int n, System.IntPtr points);
}
