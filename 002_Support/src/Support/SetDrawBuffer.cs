/*
 * Void delegate taking one int buffer, unlike the array of DrawBuffers.
 */
namespace Support
{
	internal delegate void SetDrawBuffer(int buffer);
}
