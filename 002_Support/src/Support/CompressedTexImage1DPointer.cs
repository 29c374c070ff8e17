/*
 * CompressedTexImage1DBytes with the data passed as an IntPtr instead.
 */
namespace Support
{
	internal delegate void CompressedTexImage1DPointer(int target, int level, int internalformat, int width, int border, int imageSize, System.IntPtr data);
}
