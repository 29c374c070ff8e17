/*
 * Void delegate taking a single int mode.
 */
namespace Support
{
	internal delegate void EndPrimitive(int mode);
}
