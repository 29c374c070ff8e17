/*
 * Same signature as ConvolutionFilterInts, but a distinct type all the same.
 */
namespace Support
{
	internal delegate void ConvolutionFilterIntsAlt(int target, int internalformat, int width, int format, int itype, System.Int32[] image);
}
