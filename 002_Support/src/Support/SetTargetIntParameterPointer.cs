/*
 * The form of SetTargetIntParameterArray, with riparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetTargetIntParameterPointer(int target, int pname, System.IntPtr riparams);
}
