/*
 * Same signature as CopyConvolutionFilter2D, yet a separate delegate type.
 */
namespace Support
{
	internal delegate void CopyConvolutionFilter2DAlt(int target, int internalformat, int x, int y, int width, int height);
}
