/*
 * Takes two floats, u and v; returns nothing.
 */
namespace Support
{
	internal delegate void EvalCoord2Float(float u, float v);
}
