/*
 * The form of SetLightInt, with riparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetLightIntPointer(int light, int pname, System.IntPtr riparams);
}
