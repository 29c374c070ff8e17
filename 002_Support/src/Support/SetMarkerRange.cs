/*
 * Takes two ints, marker and range; returns nothing.
 */
namespace Support
{
	internal delegate void SetMarkerRange(int marker, int range);
}
