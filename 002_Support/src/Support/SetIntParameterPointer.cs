/*
 * The form of SetIntParameterArray, with riparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetIntParameterPointer(int pname, System.IntPtr riparams);
}
