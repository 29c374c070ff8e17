/*
 * The shape of ConvolutionFilter2DBytes, with the image as a Single array.
 */
namespace Support
{
	internal delegate void ConvolutionFilter2DFloats(int target, int internalformat, int width, int height, int format, int itype, System.Single[] image);
}
