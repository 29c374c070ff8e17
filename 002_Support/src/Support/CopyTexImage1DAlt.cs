/*
 * Same types as CopyTexImage1D; only the casing of internalformat differs, which matters for named
 * arguments.
 */
namespace Support
{
	internal delegate void CopyTexImage1DAlt(int target, int level, int internalformat, int x, int y, int width, int border);
}
