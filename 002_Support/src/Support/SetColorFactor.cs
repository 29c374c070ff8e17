/*
 * Void delegate taking a single int factor.
 */
namespace Support
{
	internal delegate void SetColorFactor(int factor);
}
