/*
 * The form of DrawElementsBytes, with the indices passed as an IntPtr.
 */
namespace Support
{
	internal delegate void DrawElementsPointer(int mode, int count, int itype, System.IntPtr indices);
}
