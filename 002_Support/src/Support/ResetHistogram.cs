/*
 * Parameterless void delegate with no target argument.
 */
namespace Support
{
	internal delegate void ResetHistogram();
}
