/*
 * The form of DeleteFences, with the fences passed as an IntPtr.
 */
namespace Support
{
	internal delegate void DeleteFencesPointer(int n, System.IntPtr fences);
}
