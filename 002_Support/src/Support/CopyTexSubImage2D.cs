/*
 * Eight ints, adding yoffset and height to the 1D form.
 */
namespace Support
{
	internal delegate void CopyTexSubImage2D(int target, int level, int xoffset, int yoffset, int x, int y, int width, int height);
}
