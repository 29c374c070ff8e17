/*
 * The form of GenPrograms, with the programs given as an IntPtr.
 */
namespace Support
{
	internal delegate void GenProgramsPointer(int n, System.IntPtr programs);
}
