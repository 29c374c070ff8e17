/*
 * The form of SetFloatParameterArray, with rfparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetFloatParameterPointer(int pname, System.IntPtr rfparams);
}
