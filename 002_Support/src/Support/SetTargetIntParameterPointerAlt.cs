/*
 * Same signature as SetTargetIntParameterPointer under another type name.
 */
namespace Support
{
	internal delegate void SetTargetIntParameterPointerAlt(int target, int pname, System.IntPtr riparams);
}
