/*
 * Six ints, including xoffset and imageSize, then the data as bytes.
 */
namespace Support
{
	internal delegate void CompressedTexSubImage1DBytes(int target, int level, int xoffset, int width, int format, int imageSize, System.Byte[] data);
}
