/*
 * Eight int arguments, adding depth after height, then a byte array.
 */
namespace Support
{
	internal delegate void CompressedTexImage3DBytes(int target, int level, int internalformat, int width, int height, int depth, int border, int imageSize, System.Byte[] data);
}
