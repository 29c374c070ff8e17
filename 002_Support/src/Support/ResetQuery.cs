/*
 * Parameterless void delegate, distinct in type from ResetHistogram.
 */
namespace Support
{
	internal delegate void ResetQuery();
}
