/*
 * Same signature as GenTextures2, yet a distinct delegate type.
 */
namespace Support
{
	internal delegate void GenTexturesAlt(int n, System.Int32[] textures);
}
