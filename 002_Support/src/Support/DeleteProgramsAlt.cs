/*
 * Same signature as DeletePrograms, declared as a distinct delegate type.
 */
namespace Support
{
	internal delegate void DeleteProgramsAlt(int n, System.Int32[] programs);
}
