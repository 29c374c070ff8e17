/*
 * Takes two doubles, u and v; returns nothing.
 */
namespace Support
{
	internal delegate void EvalCoord2Double(double u, double v);
}
