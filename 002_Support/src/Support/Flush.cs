/*
 * Parameterless void delegate with the same shape as Finish.
 */
namespace Support
{
	internal delegate void Flush();
}
