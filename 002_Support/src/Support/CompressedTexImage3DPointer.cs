/*
 * CompressedTexImage3DBytes with its data given as a raw IntPtr.
 */
namespace Support
{
	internal delegate void CompressedTexImage3DPointer(int target, int level, int internalformat, int width, int height, int depth, int border, int imageSize, System.IntPtr data);
}
