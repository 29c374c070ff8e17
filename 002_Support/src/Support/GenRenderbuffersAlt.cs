/*
 * A count n and an Int32 array of renderbuffers; returns nothing.
 */
namespace Support
{
	internal delegate void GenRenderbuffersAlt(int n, System.Int32[] renderbuffers);
}
