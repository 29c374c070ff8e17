/*
 * Takes an int program and an int shader; returns nothing.
 */
namespace Support
{
	internal delegate void DetachShader(int program, int shader);
}
