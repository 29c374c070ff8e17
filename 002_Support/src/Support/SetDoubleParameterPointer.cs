/*
 * The form of SetDoubleParameterArray, with rdparams given as an IntPtr.
 */
namespace Support
{
	internal delegate void SetDoubleParameterPointer(int pname, System.IntPtr rdparams);
}
