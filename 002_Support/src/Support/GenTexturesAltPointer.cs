/*
 * The form of GenTexturesAlt, with the textures given as an IntPtr.
 */
namespace Support
{
	internal delegate void GenTexturesAltPointer(int n, System.IntPtr textures);
}
