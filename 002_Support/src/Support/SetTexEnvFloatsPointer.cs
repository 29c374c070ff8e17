/*
 * The form of SetTexEnvFloats, with rfparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetTexEnvFloatsPointer(int target, int id, System.IntPtr rfparams);
}
