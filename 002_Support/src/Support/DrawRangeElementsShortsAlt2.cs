/*
 * A third delegate type matching the signature of DrawRangeElementsShorts.
 */
namespace Support
{
	internal delegate void DrawRangeElementsShortsAlt2(int mode, int start, int end, int count, int itype, System.Int16[] indices);
}
