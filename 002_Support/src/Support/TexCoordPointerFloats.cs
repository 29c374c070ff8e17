/*
 * The form of TexCoordPointer, with the data as a float array.
 */
namespace Support
{
	internal delegate void TexCoordPointerFloats(int itype, int stride, float[] pointer);
}
