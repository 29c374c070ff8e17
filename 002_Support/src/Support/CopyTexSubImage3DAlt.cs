/*
 * Same signature as CopyTexSubImage3D under another delegate type name.
 */
namespace Support
{
	internal delegate void CopyTexSubImage3DAlt(int target, int level, int xoffset, int yoffset, int zoffset, int x, int y, int width, int height);
}
