/*
 * Void delegate taking a single int argument named shader.
 */
namespace Support
{
	internal delegate void DeleteShader(int shader);
}
