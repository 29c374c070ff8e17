/*
 * Takes two ints, face and mode; returns nothing.
 */
namespace Support
{
	internal delegate void SetPolygonMode(int face, int mode);
}
