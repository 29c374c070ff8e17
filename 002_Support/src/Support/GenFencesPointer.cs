/*
 * The form of GenFences, with the fences passed as an IntPtr.
 */
namespace Support
{
	internal delegate void GenFencesPointer(int n, System.IntPtr fences);
}
