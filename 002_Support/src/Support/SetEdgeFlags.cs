/*
 * Takes the flag as a managed byte array and returns nothing.
 */
namespace Support
{
	internal delegate void SetEdgeFlags(byte[] flag);
}
