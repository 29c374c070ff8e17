/*
 * Passes u as a managed double array instead of a scalar.
 */
namespace Support
{
	internal delegate void EvalCoord1DoubleArray(double[] u);
}
