/*
 * Same signature as DrawRangeElementsShorts under another type name.
 */
namespace Support
{
	internal delegate void DrawRangeElementsShortsAlt(int mode, int start, int end, int count, int itype, System.Int16[] indices);
}
