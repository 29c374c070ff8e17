/*
 * CompressedTexSubImage1DBytes with the data given as an IntPtr instead.
 */
namespace Support
{
	internal delegate void CompressedTexSubImage1DPointer(int target, int level, int xoffset, int width, int format, int imageSize, System.IntPtr data);
}
