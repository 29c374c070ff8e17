/*
 * Same signature as TexCoord1DoubleArray under another type name.
 */
namespace Support
{
	internal delegate void TexCoord1DoubleArrayAlt(double[] coord);
}
