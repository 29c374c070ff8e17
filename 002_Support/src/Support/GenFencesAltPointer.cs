/*
 * The form of GenFencesAlt, with the fences passed as an IntPtr.
 */
namespace Support
{
	internal delegate void GenFencesAltPointer(int n, System.IntPtr fences);
}
