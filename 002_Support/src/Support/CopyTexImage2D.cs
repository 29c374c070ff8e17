/*
 * The arguments of CopyTexImage1D, with height inserted before border.
 */
namespace Support
{
	internal delegate void CopyTexImage2D(int target, int level, int internalFormat, int x, int y, int width, int height, int border);
}
