/*
 * Takes a count n and an Int32 array of fences; returns nothing.
 */
namespace Support
{
	internal delegate void DeleteFences(int n, System.Int32[] fences);
}
