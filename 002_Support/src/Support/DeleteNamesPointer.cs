/*
 * The form of DeleteNames, with the ids passed as an IntPtr.
 */
namespace Support
{
	internal delegate void DeleteNamesPointer(int n, System.IntPtr ids);
}
