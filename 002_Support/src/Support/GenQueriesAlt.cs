/*
 * Same signature as GenQueries under a separate delegate type name.
 */
namespace Support
{
	internal delegate void GenQueriesAlt(int n, System.Int32[] ids);
}
