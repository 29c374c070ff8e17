/*
 * The form of SetArrayFloatParameterArray, with rfparams given as an IntPtr.
 */
namespace Support
{
	internal delegate void SetArrayFloatParameterPointer(int array, int pname, System.IntPtr rfparams);
}
