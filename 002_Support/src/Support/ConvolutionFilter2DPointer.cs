/*
 * The shape of ConvolutionFilter2DBytes, with the image passed as an IntPtr.
 */
namespace Support
{
	internal delegate void ConvolutionFilter2DPointer(int target, int internalformat, int width, int height, int format, int itype, System.IntPtr image);
}
