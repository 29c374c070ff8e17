/*
 * Takes two ints, i and j; returns nothing.
 */
namespace Support
{
	internal delegate void EvalPoint2(int i, int j);
}
