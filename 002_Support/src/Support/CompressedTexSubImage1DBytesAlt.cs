/*
 * Identical signature to CompressedTexSubImage1DBytes, but a separate delegate type.
 */
namespace Support
{
	internal delegate void CompressedTexSubImage1DBytesAlt(int target, int level, int xoffset, int width, int format, int imageSize, System.Byte[] data);
}
