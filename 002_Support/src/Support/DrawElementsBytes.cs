/*
 * Mode, count and itype ints, then the indices as bytes.
 */
namespace Support
{
	internal delegate void DrawElementsBytes(int mode, int count, int itype, System.Byte[] indices);
}
