/*
 * The form of DeleteTexturesAlt, with the textures given as an IntPtr.
 */
namespace Support
{
	internal delegate void DeleteTexturesAltPointer(int n, System.IntPtr textures);
}
