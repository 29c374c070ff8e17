/*
 * Seven int arguments, from target through border; returns nothing.
 */
namespace Support
{
	internal delegate void CopyTexImage1D(int target, int level, int internalFormat, int x, int y, int width, int border);
}
