/*
 * The five ints of ConvolutionFilterBytes, with the image as a Single array.
 */
namespace Support
{
	internal delegate void ConvolutionFilterFloats(int target, int internalformat, int width, int format, int itype, System.Single[] image);
}
