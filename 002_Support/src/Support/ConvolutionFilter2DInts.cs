/*
 * The shape of ConvolutionFilter2DBytes, with the image as an Int32 array.
 */
namespace Support
{
	internal delegate void ConvolutionFilter2DInts(int target, int internalformat, int width, int height, int format, int itype, System.Int32[] image);
}
