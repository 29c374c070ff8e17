/*
 * Same signature as CopyTexSubImage2D, but a distinct delegate type.
 */
namespace Support
{
	internal delegate void CopyTexSubImage2DAlt(int target, int level, int xoffset, int yoffset, int x, int y, int width, int height);
}
