/*
 * Same signature as CopyConvolutionFilter1D, declared as its own type.
 */
namespace Support
{
	internal delegate void CopyConvolutionFilter1DAlt(int target, int internalformat, int x, int y, int width);
}
