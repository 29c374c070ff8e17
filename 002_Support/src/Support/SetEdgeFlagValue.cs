/*
 * Takes one byte flag, not a bool, and returns nothing.
 */
namespace Support
{
	internal delegate void SetEdgeFlagValue(byte flag);
}
