/*
 * Same signature as ConvolutionFilterShorts, but a separate delegate type.
 */
namespace Support
{
	internal delegate void ConvolutionFilterShortsAlt(int target, int internalformat, int width, int format, int itype, System.Int16[] image);
}
