/*
 * Six int arguments, including width and height, then the image as bytes.
 */
namespace Support
{
	internal delegate void ConvolutionFilter2DBytes(int target, int internalformat, int width, int height, int format, int itype, System.Byte[] image);
}
