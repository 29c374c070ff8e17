/*
 * The form of SetMaterialFloat, with rfparams passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetMaterialFloatPointer(int face, int pname, System.IntPtr rfparams);
}
