/*
 * A third delegate type with exactly the signature of DrawRangeElementsBytes.
 */
namespace Support
{
	internal delegate void DrawRangeElementsBytesAlt2(int mode, int start, int end, int count, int itype, System.Byte[] indices);
}
