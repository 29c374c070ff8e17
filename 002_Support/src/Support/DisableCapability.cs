/*
 * Void delegate taking one int cap; EnableCapability shares the shape.
 */
namespace Support
{
	internal delegate void DisableCapability(int cap);
}
