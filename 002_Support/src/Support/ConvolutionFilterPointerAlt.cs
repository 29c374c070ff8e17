/*
 * Same signature as ConvolutionFilterPointer, declared again as its own type.
 */
namespace Support
{
	internal delegate void ConvolutionFilterPointerAlt(int target, int internalformat, int width, int format, int itype, System.IntPtr image);
}
