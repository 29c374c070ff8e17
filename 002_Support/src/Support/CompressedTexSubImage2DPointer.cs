/*
 * Eight ints with x and y offsets and sizes, then an IntPtr.
 */
namespace Support
{
	internal delegate void CompressedTexSubImage2DPointer(int target, int level, int xoffset, int yoffset, int width, int height, int format, int imageSize, System.IntPtr data);
}
