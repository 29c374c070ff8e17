/*
 * The form of SetMaterialInt, with riparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetMaterialIntPointer(int face, int pname, System.IntPtr riparams);
}
