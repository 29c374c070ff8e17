/*
 * Parameterless void delegate, the same shape as PushMatrix2.
 */
namespace Support
{
	internal delegate void PopMatrix2();
}
