/*
 * A single uint is passed by ref, so the callee can overwrite it.
 */
namespace Support
{
	internal delegate void GenTexturesRef(int n, ref uint textures);
}
