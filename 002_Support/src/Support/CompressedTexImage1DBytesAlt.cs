/*
 * Same signature as CompressedTexImage1DBytes, declared as a separate type.
 */
namespace Support
{
	internal delegate void CompressedTexImage1DBytesAlt(int target, int level, int internalformat, int width, int border, int imageSize, System.Byte[] data);
}
