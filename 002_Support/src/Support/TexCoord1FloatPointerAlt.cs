/*
 * Same signature as TexCoord1FloatPointer, yet a separate type.
 */
namespace Support
{
	internal delegate void TexCoord1FloatPointerAlt(System.IntPtr coord);
}
