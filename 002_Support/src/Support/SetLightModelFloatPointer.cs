/*
 * The form of SetLightModelFloat, with rfparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetLightModelFloatPointer(int pname, System.IntPtr rfparams);
}
