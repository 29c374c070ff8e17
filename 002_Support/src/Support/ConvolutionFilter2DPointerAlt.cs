/*
 * Same signature as ConvolutionFilter2DPointer under a separate type name.
 */
namespace Support
{
	internal delegate void ConvolutionFilter2DPointerAlt(int target, int internalformat, int width, int height, int format, int itype, System.IntPtr image);
}
