/*
 * The form of TexCoord1Double, with coord as a managed double array.
 */
namespace Support
{
	internal delegate void TexCoord1DoubleArray(double[] coord);
}
