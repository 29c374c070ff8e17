/*
 * CompressedTexImage2DBytes with the data given as an IntPtr instead.
 */
namespace Support
{
	internal delegate void CompressedTexImage2DPointer(int target, int level, int internalformat, int width, int height, int border, int imageSize, System.IntPtr data);
}
