/*
 * Same signature as CopyColorSubTable, declared as a distinct delegate type.
 */
namespace Support
{
	internal delegate void CopyColorSubTableAlt(int target, int start, int x, int y, int width);
}
