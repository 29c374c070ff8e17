/*
 * The form of DeleteQueriesAlt, with the ids given as an IntPtr.
 */
namespace Support
{
	internal delegate void DeleteQueriesAltPointer(int n, System.IntPtr ids);
}
