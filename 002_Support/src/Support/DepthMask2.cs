/*
 * Void delegate taking a single bool flag rather than an int.
 */
namespace Support
{
	internal delegate void DepthMask2(bool flag);
}
