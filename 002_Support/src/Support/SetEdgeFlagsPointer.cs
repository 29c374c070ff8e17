/*
 * The form of SetEdgeFlags, with the flag passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetEdgeFlagsPointer(System.IntPtr flag);
}
