/*
 * Same signature as ConvolutionFilter2DBytes, but a separate delegate type.
 */
namespace Support
{
	internal delegate void ConvolutionFilter2DBytesAlt(int target, int internalformat, int width, int height, int format, int itype, System.Byte[] image);
}
