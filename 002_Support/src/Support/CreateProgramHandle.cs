/*
 * Takes no arguments and returns a single int value.
 */
namespace Support
{
	internal delegate int CreateProgramHandle();
}
