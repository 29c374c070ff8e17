/*
 * The shape of ConvolutionFilter2DBytes, with the image as an Int16 array.
 */
namespace Support
{
	internal delegate void ConvolutionFilter2DShorts(int target, int internalformat, int width, int height, int format, int itype, System.Int16[] image);
}
