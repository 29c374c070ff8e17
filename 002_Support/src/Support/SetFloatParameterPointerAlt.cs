/*
 * Same signature as SetFloatParameterPointer under another type name.
 */
namespace Support
{
	internal delegate void SetFloatParameterPointerAlt(int pname, System.IntPtr rfparams);
}
