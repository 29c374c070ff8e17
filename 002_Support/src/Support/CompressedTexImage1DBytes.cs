/*
 * Six int arguments ending with imageSize, then the data as bytes.
 */
namespace Support
{
	internal delegate void CompressedTexImage1DBytes(int target, int level, int internalformat, int width, int border, int imageSize, System.Byte[] data);
}
