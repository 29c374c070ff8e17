/*
 * Nine ints: the 2D form with zoffset added after yoffset.
 */
namespace Support
{
	internal delegate void CopyTexSubImage3D(int target, int level, int xoffset, int yoffset, int zoffset, int x, int y, int width, int height);
}
