/*
 * The form of GenNamesAlt, with the ids passed as an IntPtr.
 */
namespace Support
{
	internal delegate void GenNamesAltPointer(int n, System.IntPtr ids);
}
