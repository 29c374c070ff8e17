/*
 * Void delegate taking a single int program.
 */
namespace Support
{
	internal delegate void UseProgram(int program);
}
