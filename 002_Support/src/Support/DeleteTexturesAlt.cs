/*
 * Same signature as DeleteTextures2, yet a distinct delegate type.
 */
namespace Support
{
	internal delegate void DeleteTexturesAlt(int n, System.Int32[] textures);
}
