/*
 * Same signature as GenPrograms, declared as a separate delegate type.
 */
namespace Support
{
	internal delegate void GenProgramsAlt(int n, System.Int32[] programs);
}
