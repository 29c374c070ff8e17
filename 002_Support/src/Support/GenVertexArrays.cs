/*
 * A count n and an Int32 array named arrays; returns nothing.
 */
namespace Support
{
	internal delegate void GenVertexArrays(int n, System.Int32[] arrays);
}
