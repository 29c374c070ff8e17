/*
 * The five ints of ConvolutionFilterBytes, with the image as an Int16 array.
 */
namespace Support
{
	internal delegate void ConvolutionFilterShorts(int target, int internalformat, int width, int format, int itype, System.Int16[] image);
}
