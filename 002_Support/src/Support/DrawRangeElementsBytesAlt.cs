/*
 * Same signature as DrawRangeElementsBytes, declared as a distinct type.
 */
namespace Support
{
	internal delegate void DrawRangeElementsBytesAlt(int mode, int start, int end, int count, int itype, System.Byte[] indices);
}
