/*
 * Same types as CopyTexImage2D; named arguments must spell internalformat in lowercase.
 */
namespace Support
{
	internal delegate void CopyTexImage2DAlt(int target, int level, int internalformat, int x, int y, int width, int height, int border);
}
