/*
 * Same signature as TexCoordPointerFloats, yet a separate type.
 */
namespace Support
{
	internal delegate void TexCoordPointerFloatsAlt(int itype, int stride, float[] pointer);
}
