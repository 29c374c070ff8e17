/*
 * The IntPtr is passed by ref, so the callee can overwrite it.
 */
namespace Support
{
	internal delegate void TexCoordPointerRef(int itype, int stride, ref System.IntPtr pointer, int ptrstride);
}
