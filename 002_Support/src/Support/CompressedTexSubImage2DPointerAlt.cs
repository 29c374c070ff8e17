/*
 * Same signature as CompressedTexSubImage2DPointer, declared as a distinct type.
 */
namespace Support
{
	internal delegate void CompressedTexSubImage2DPointerAlt(int target, int level, int xoffset, int yoffset, int width, int height, int format, int imageSize, System.IntPtr data);
}
