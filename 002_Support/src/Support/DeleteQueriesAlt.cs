/*
 * Same signature as DeleteQueries under a separate delegate type name.
 */
namespace Support
{
	internal delegate void DeleteQueriesAlt(int n, System.Int32[] ids);
}
