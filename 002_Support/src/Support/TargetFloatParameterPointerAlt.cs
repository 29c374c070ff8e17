/*
 * Same signature as TargetFloatParameterPointer, yet a separate type.
 */
namespace Support
{
	internal delegate void TargetFloatParameterPointerAlt(int target, int pname, System.IntPtr rfparams);
}
