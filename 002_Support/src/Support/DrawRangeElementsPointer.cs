/*
 * The form of DrawRangeElementsBytes, with the indices passed as an IntPtr.
 */
namespace Support
{
	internal delegate void DrawRangeElementsPointer(int mode, int start, int end, int count, int itype, System.IntPtr indices);
}
