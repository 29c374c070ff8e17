/*
 * A count n and an Int32 array of programs; returns nothing.
 */
namespace Support
{
	internal delegate void GenPrograms(int n, System.Int32[] programs);
}
