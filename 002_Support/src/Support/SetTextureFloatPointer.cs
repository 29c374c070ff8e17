/*
 * The form of SetTextureFloatArray, with rfparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetTextureFloatPointer(int pname, System.IntPtr rfparams);
}
