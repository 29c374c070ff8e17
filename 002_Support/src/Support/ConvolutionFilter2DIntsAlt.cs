/*
 * Same signature as ConvolutionFilter2DInts, kept as a distinct delegate type.
 */
namespace Support
{
	internal delegate void ConvolutionFilter2DIntsAlt(int target, int internalformat, int width, int height, int format, int itype, System.Int32[] image);
}
