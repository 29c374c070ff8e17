/*
 * The form of DrawElementsBytes, with the indices as an Int16 array.
 */
namespace Support
{
	internal delegate void DrawElementsShorts(int mode, int count, int itype, System.Int16[] indices);
}
