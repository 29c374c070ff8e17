/*
 * Matches the signature of SetTargetIntParameterPointer under a different type name.
 */
namespace Support
{
	internal delegate void TargetIntParameterPointer(int target, int pname, System.IntPtr riparams);
}
