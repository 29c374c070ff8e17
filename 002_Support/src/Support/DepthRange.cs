/*
 * Takes two doubles, zmin and zmax; DepthRangeDouble names them zNear and zFar.
 */
namespace Support
{
	internal delegate void DepthRange(double zmin, double zmax);
}
