/*
 * Same signature as DrawRangeElementsPointer, declared as its own type.
 */
namespace Support
{
	internal delegate void DrawRangeElementsPointerAlt(int mode, int start, int end, int count, int itype, System.IntPtr indices);
}
