/*
 * Same signature as TexCoord1FloatArray under another type name.
 */
namespace Support
{
	internal delegate void TexCoord1FloatArrayAlt(float[] coord);
}
