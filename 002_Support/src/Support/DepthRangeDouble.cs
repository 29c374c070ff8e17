/*
 * The same two-double signature as DepthRange, with different parameter names.
 */
namespace Support
{
	internal delegate void DepthRangeDouble(double zNear, double zFar);
}
