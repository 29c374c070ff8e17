/*
 * The same five-int shape as CopyColorTable, under a different delegate name.
 */
namespace Support
{
	internal delegate void CopyConvolutionFilter1D(int target, int internalformat, int x, int y, int width);
}
