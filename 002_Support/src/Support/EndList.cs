/*
 * Parameterless void delegate, with no arguments and no return value.
 */
namespace Support
{
	internal delegate void EndList();
}
