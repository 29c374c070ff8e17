/*
 * The form of TexCoord1Float, with coord as a managed float array.
 */
namespace Support
{
	internal delegate void TexCoord1FloatArray(float[] coord);
}
