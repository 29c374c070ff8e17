/*
 * Six doubles: left, right, bottom, top, zNear and zFar.
 */
namespace Support
{
	internal delegate void OrthoProjection(double left, double right, double bottom, double top, double zNear, double zFar);
}
