/*
 * The form of GenQueries, with the ids given as an IntPtr.
 */
namespace Support
{
	internal delegate void GenQueriesPointer(int n, System.IntPtr ids);
}
