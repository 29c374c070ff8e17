/*
 * Same signature as ConvolutionFilterFloats under another delegate type name.
 */
namespace Support
{
	internal delegate void ConvolutionFilterFloatsAlt(int target, int internalformat, int width, int format, int itype, System.Single[] image);
}
