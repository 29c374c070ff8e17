/*
 * The form of SetArrayIntParameter, with riparams given as an IntPtr.
 */
namespace Support
{
	internal delegate void SetArrayIntParameterPointer(int array, int pname, System.IntPtr riparams);
}
