/*
 * The form of GenTextures2, with the textures given as an IntPtr.
 */
namespace Support
{
	internal delegate void GenTexturesPointer(int n, System.IntPtr textures);
}
