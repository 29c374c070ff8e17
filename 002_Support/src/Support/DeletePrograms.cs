/*
 * Takes a count n and an Int32 array of programs, with no result.
 */
namespace Support
{
	internal delegate void DeletePrograms(int n, System.Int32[] programs);
}
