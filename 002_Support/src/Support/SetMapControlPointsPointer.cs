/*
 * The form of SetMapControlPoints, with the points passed as an IntPtr.
 */
namespace Support
{
	internal delegate void SetMapControlPointsPointer(int target, int n, System.IntPtr points);
}
