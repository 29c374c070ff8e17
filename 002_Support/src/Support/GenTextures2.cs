/*
 * A count n and an Int32 array of textures; returns nothing.
 */
namespace Support
{
	internal delegate void GenTextures2(int n, System.Int32[] textures);
}
