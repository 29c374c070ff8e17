/*
 * Same signature as TargetIntParameterPointer, yet a separate type.
 */
namespace Support
{
	internal delegate void TargetIntParameterPointerAlt(int target, int pname, System.IntPtr riparams);
}
