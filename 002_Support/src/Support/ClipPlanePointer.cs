/*
 * Like ClipPlaneDoubles, but the equation travels as an IntPtr.
 */
namespace Support
{
	internal delegate void ClipPlanePointer(int plane, System.IntPtr equation);
}
