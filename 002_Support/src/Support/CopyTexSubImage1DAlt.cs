/*
 * Same signature as CopyTexSubImage1D, declared as a separate delegate type.
 */
namespace Support
{
	internal delegate void CopyTexSubImage1DAlt(int target, int level, int xoffset, int x, int y, int width);
}
