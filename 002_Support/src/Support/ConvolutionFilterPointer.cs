/*
 * The five ints of ConvolutionFilterBytes, with the image passed as an IntPtr.
 */
namespace Support
{
	internal delegate void ConvolutionFilterPointer(int target, int internalformat, int width, int format, int itype, System.IntPtr image);
}
