/*
 * Seven int arguments followed by three byte values; returns nothing.
 */
namespace Support
{
	internal delegate void CombinerOutput(int stage, int portion, int abOutput, int cdOutput, int sumOutput, int scale, int bias, byte abDotProduct, byte cdDotProduct, byte muxSum);
}
