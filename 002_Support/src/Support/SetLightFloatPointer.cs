/*
 * The form of SetLightFloat, with rfparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetLightFloatPointer(int light, int pname, System.IntPtr rfparams);
}
