/*
 * Int itype and stride, then the data as an IntPtr.
 */
namespace Support
{
	internal delegate void TexCoordPointer(int itype, int stride, System.IntPtr pointer);
}
