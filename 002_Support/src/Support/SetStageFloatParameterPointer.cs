/*
 * The form of SetStageFloatParameterArray, with rfparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetStageFloatParameterPointer(int stage, int pname, System.IntPtr rfparams);
}
