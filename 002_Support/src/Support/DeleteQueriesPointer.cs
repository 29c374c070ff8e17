/*
 * The form of DeleteQueries, with the ids given as an IntPtr.
 */
namespace Support
{
	internal delegate void DeleteQueriesPointer(int n, System.IntPtr ids);
}
