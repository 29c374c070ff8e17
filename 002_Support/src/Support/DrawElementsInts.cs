/*
 * The form of DrawElementsBytes, with the indices as an Int32 array.
 */
namespace Support
{
	internal delegate void DrawElementsInts(int mode, int count, int itype, System.Int32[] indices);
}
