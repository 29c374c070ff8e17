/*
 * Same signature as DrawRangeElementsInts under a separate type name.
 */
namespace Support
{
	internal delegate void DrawRangeElementsIntsAlt(int mode, int start, int end, int count, int itype, System.Int32[] indices);
}
