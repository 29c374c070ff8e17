/*
 * Same signature as CopyColorTable under a separate delegate type.
 */
namespace Support
{
	internal delegate void CopyColorTableAlt(int target, int internalformat, int x, int y, int width);
}
