/*
 * Another parameterless void delegate, taking and returning nothing.
 */
namespace Support
{
	internal delegate void PrimitiveRestart();
}
