/*
 * The same one-int mode shape as SetMatrixMode, but a distinct delegate type.
 */
namespace Support
{
	internal delegate void SetShadeModel(int mode);
}
