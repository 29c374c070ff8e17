/*
 * Five int arguments with no height, then the image as bytes.
 */
namespace Support
{
	internal delegate void ConvolutionFilterBytes(int target, int internalformat, int width, int format, int itype, System.Byte[] image);
}
