/*
 * Same signature as ConvolutionFilterBytes, declared as a separate delegate type.
 */
namespace Support
{
	internal delegate void ConvolutionFilterBytesAlt(int target, int internalformat, int width, int format, int itype, System.Byte[] image);
}
