/*
 * Void delegate taking one int cap, mirroring the shape of DisableCapability.
 */
namespace Support
{
	internal delegate void EnableCapability(int cap);
}
