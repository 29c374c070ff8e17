/*
 * A third delegate type matching the signature of DrawRangeElementsInts exactly.
 */
namespace Support
{
	internal delegate void DrawRangeElementsIntsAlt2(int mode, int start, int end, int count, int itype, System.Int32[] indices);
}
