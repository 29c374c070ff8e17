/*
 * Same signature as TexCoordPointer, declared as a distinct type.
 */
namespace Support
{
	internal delegate void TexCoordPointerAlt(int itype, int stride, System.IntPtr pointer);
}
