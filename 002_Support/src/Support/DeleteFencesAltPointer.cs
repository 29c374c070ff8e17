/*
 * The form of DeleteFencesAlt, with the fences passed as an IntPtr.
 */
namespace Support
{
	internal delegate void DeleteFencesAltPointer(int n, System.IntPtr fences);
}
