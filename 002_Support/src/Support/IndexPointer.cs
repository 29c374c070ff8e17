/*
 * Takes an int itype and the data as an IntPtr.
 */
namespace Support
{
	internal delegate void IndexPointer(int itype, System.IntPtr pointer);
}
