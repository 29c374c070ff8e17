/*
 * Void delegate taking a single float u.
 */
namespace Support
{
	internal delegate void EvalCoord1Float(float u);
}
