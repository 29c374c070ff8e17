/*
 * Same signature as CompressedTexImage2DPointer under a separate type name.
 */
namespace Support
{
	internal delegate void CompressedTexImage2DPointerAlt(int target, int level, int internalformat, int width, int height, int border, int imageSize, System.IntPtr data);
}
