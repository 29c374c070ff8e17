/*
 * Void delegate of three ints, named res, src and num.
 */
namespace Support
{
	internal delegate void CopyBufferData(int res, int src, int num);
}
