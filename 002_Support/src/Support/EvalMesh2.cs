/*
 * The arguments of EvalMesh1 plus j1 and j2, five ints in all.
 */
namespace Support
{
	internal delegate void EvalMesh2(int mode, int i1, int i2, int j1, int j2);
}
