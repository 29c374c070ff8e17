/*
 * Takes an int shaderType and returns an int result.
 */
namespace Support
{
	internal delegate int CreateShader(int shaderType);
}
