/*
 * Seven int arguments, adding height to the 1D form, then bytes.
 */
namespace Support
{
	internal delegate void CompressedTexImage2DBytes(int target, int level, int internalformat, int width, int height, int border, int imageSize, System.Byte[] data);
}
