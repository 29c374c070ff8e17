/*
 * Parameterless void delegate, sharing its shape with Flush.
 */
namespace Support
{
	internal delegate void Finish();
}
