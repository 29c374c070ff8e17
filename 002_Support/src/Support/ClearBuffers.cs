/*
 * Void delegate whose only argument is an int named mask.
 */
namespace Support
{
	internal delegate void ClearBuffers(int mask);
}
