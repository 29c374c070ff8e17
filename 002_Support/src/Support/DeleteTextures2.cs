/*
 * Takes a count n and an Int32 array of textures, with no result.
 */
namespace Support
{
	internal delegate void DeleteTextures2(int n, System.Int32[] textures);
}
