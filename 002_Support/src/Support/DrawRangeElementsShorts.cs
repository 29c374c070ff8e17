/*
 * The form of DrawRangeElementsBytes, with the indices as an Int16 array.
 */
namespace Support
{
	internal delegate void DrawRangeElementsShorts(int mode, int start, int end, int count, int itype, System.Int16[] indices);
}
