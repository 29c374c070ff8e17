/*
 * A count n and an Int32 array of ids; returns nothing.
 */
namespace Support
{
	internal delegate void GenNamesAlt(int n, System.Int32[] ids);
}
