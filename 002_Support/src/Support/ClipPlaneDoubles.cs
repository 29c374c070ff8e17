/*
 * Passes an int plane and its equation as a managed double array.
 */
namespace Support
{
	internal delegate void ClipPlaneDoubles(int plane, double[] equation);
}
