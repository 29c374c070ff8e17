/*
 * An int n and a float array of points, with no target.
 */
namespace Support
{
	internal delegate void SetMapFloats(int n, float[] points);
}
