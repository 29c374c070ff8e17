/*
 * Void delegate taking a single int index.
 */
namespace Support
{
	internal delegate void DisableIndexArray(int index);
}
