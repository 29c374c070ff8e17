/*
 * Takes a count n and an Int32 array of ids, with no result.
 */
namespace Support
{
	internal delegate void DeleteQueries(int n, System.Int32[] ids);
}
