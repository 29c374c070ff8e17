/*
 * Duplicates CompressedTexImage1DPointer's signature under another delegate type.
 */
namespace Support
{
	internal delegate void CompressedTexImage1DPointerAlt(int target, int level, int internalformat, int width, int border, int imageSize, System.IntPtr data);
}
