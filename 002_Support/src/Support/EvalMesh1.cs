/*
 * Three ints: a mode followed by i1 and i2.
 */
namespace Support
{
	internal delegate void EvalMesh1(int mode, int i1, int i2);
}
