/*
 * The form of TexCoord1Double, with coord passed as an IntPtr.
 */
namespace Support
{
	internal delegate void TexCoord1DoublePointer(System.IntPtr coord);
}
