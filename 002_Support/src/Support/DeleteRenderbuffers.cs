/*
 * Takes a count n and an Int32 array of renderbuffers, with no result.
 */
namespace Support
{
	internal delegate void DeleteRenderbuffers(int n, System.Int32[] renderbuffers);
}
