/*
 * The form of TexCoordPointer, with the data as a double array.
 */
namespace Support
{
	internal delegate void TexCoordPointerDoubles(int itype, int stride, double[] pointer);
}
