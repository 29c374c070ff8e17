/*
 * The IntPtr rvparams is passed by ref, so the callee can set it.
 */
namespace Support
{
	internal delegate void GetTargetPointer(int target, int pname, ref System.IntPtr rvparams);
}
