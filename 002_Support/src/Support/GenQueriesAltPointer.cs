/*
 * The form of GenQueriesAlt, with the ids given as an IntPtr.
 */
namespace Support
{
	internal delegate void GenQueriesAltPointer(int n, System.IntPtr ids);
}
