/*
 * A single float array parameter, named u, carries the coordinates.
 */
namespace Support
{
	internal delegate void EvalCoord2FloatArray(float[] u);
}
