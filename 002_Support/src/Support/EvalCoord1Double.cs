/*
 * Void delegate taking a single double u.
 */
namespace Support
{
	internal delegate void EvalCoord1Double(double u);
}
