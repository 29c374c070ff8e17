/*
 * The form of SetLightModelInt, with riparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetLightModelIntPointer(int pname, System.IntPtr riparams);
}
