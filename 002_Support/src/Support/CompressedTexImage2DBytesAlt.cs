/*
 * Same signature as CompressedTexImage2DBytes, yet a distinct delegate type.
 */
namespace Support
{
	internal delegate void CompressedTexImage2DBytesAlt(int target, int level, int internalformat, int width, int height, int border, int imageSize, System.Byte[] data);
}
