/*
 * Same signature as ConvolutionFilter2DShorts, yet not implicitly convertible to it.
 */
namespace Support
{
	internal delegate void ConvolutionFilter2DShortsAlt(int target, int internalformat, int width, int height, int format, int itype, System.Int16[] image);
}
