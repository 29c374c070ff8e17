/*
 * The form of TargetFloatParameter, with rfparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void TargetFloatParameterPointer(int target, int pname, System.IntPtr rfparams);
}
