/*
 * Same signature as CompressedTexSubImage1DPointer, under another type name.
 */
namespace Support
{
	internal delegate void CompressedTexSubImage1DPointerAlt(int target, int level, int xoffset, int width, int format, int imageSize, System.IntPtr data);
}
