/*
 * Same signature as TexCoord1Double, declared as a distinct type.
 */
namespace Support
{
	internal delegate void TexCoord1DoubleAlt(double coord);
}
