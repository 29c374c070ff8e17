/*
 * Parameterless void delegate matching the shape of PopMatrix2, but its own type.
 */
namespace Support
{
	internal delegate void PushMatrix2();
}
