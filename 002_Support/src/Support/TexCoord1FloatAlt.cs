/*
 * Same signature as TexCoord1Float, declared as a distinct type.
 */
namespace Support
{
	internal delegate void TexCoord1FloatAlt(float coord);
}
