/*
 * The five ints of ConvolutionFilterBytes, with the image as an Int32 array.
 */
namespace Support
{
	internal delegate void ConvolutionFilterInts(int target, int internalformat, int width, int format, int itype, System.Int32[] image);
}
