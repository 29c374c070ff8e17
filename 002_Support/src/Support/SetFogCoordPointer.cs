/*
 * The form of SetFogCoordBytes, with the data passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetFogCoordPointer(int length, System.IntPtr pointer);
}
