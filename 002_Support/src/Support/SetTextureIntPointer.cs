/*
 * The form of SetTextureIntArray, with riparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetTextureIntPointer(int pname, System.IntPtr riparams);
}
