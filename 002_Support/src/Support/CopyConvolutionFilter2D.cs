/*
 * The five ints of CopyConvolutionFilter1D plus a trailing height argument.
 */
namespace Support
{
	internal delegate void CopyConvolutionFilter2D(int target, int internalformat, int x, int y, int width, int height);
}
