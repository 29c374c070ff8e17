/*
 * Parameterless void delegate with no arguments or result.
 */
namespace Support
{
	internal delegate void ReleaseShaderCompiler();
}
