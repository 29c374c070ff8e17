/*
 * Same signature as ConvolutionFilter2DFloats, declared again as its own type.
 */
namespace Support
{
	internal delegate void ConvolutionFilter2DFloatsAlt(int target, int internalformat, int width, int height, int format, int itype, System.Single[] image);
}
