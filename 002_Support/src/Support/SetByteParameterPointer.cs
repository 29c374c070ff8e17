/*
 * The form of SetByteParameterArray, with rbparams given as an IntPtr.
 */
namespace Support
{
	internal delegate void SetByteParameterPointer(int pname, System.IntPtr rbparams);
}
