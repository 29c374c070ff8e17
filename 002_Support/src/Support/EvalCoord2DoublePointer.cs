/*
 * The coordinates are passed through a single IntPtr named u.
 */
namespace Support
{
	internal delegate void EvalCoord2DoublePointer(System.IntPtr u);
}
