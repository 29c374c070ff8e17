/*
 * Int target and n, then a Single array of points.
 */
namespace Support
{
	internal delegate void SetMapControlPoints(int target, int n, System.Single[] points);
}
