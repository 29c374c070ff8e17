/*
 * Identical to CompressedTexImage3DBytes in signature, but a separate delegate type.
 */
namespace Support
{
	internal delegate void CompressedTexImage3DBytesAlt(int target, int level, int internalformat, int width, int height, int depth, int border, int imageSize, System.Byte[] data);
}
