/*
 * Takes a count n and an Int32 array of ids; returns nothing.
 */
namespace Support
{
	internal delegate void DeleteNames(int n, System.Int32[] ids);
}
