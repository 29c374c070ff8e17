/*
 * Void delegate taking a single int shader.
 */
namespace Support
{
	internal delegate void ShaderAction(int shader);
}
