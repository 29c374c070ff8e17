/*
 * Same signature as TexCoordPointerDoubles under another type name.
 */
namespace Support
{
	internal delegate void TexCoordPointerDoublesAlt(int itype, int stride, double[] pointer);
}
