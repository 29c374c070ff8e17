/*
 * The form of DrawRangeElementsBytes, with the indices as an Int32 array.
 */
namespace Support
{
	internal delegate void DrawRangeElementsInts(int mode, int start, int end, int count, int itype, System.Int32[] indices);
}
