/*
 * A third delegate type matching the signature of DrawRangeElementsPointer.
 */
namespace Support
{
	internal delegate void DrawRangeElementsPointerAlt2(int mode, int start, int end, int count, int itype, System.IntPtr indices);
}
