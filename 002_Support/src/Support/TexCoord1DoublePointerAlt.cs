/*
 * Same signature as TexCoord1DoublePointer, yet a separate type.
 */
namespace Support
{
	internal delegate void TexCoord1DoublePointerAlt(System.IntPtr coord);
}
