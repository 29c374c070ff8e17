/*
 * The form of DeleteTextures2, with the textures given as an IntPtr.
 */
namespace Support
{
	internal delegate void DeleteTexturesPointer(int n, System.IntPtr textures);
}
