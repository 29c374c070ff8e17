/*
 * Mode, start, end, count and itype ints, then the indices as bytes.
 */
namespace Support
{
	internal delegate void DrawRangeElementsBytes(int mode, int start, int end, int count, int itype, System.Byte[] indices);
}
