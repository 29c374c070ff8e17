/*
 * Same signature as CompressedTexImage3DPointer, declared again as its own type.
 */
namespace Support
{
	internal delegate void CompressedTexImage3DPointerAlt(int target, int level, int internalformat, int width, int height, int depth, int border, int imageSize, System.IntPtr data);
}
