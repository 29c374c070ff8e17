/*
 * Same signature as GetTargetPointer, declared as a distinct delegate type.
 */
namespace Support
{
	internal delegate void GetTargetPointerAlt(int target, int pname, ref System.IntPtr rvparams);
}
