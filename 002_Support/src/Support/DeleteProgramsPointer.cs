/*
 * The form of DeletePrograms, with the programs given as an IntPtr.
 */
namespace Support
{
	internal delegate void DeleteProgramsPointer(int n, System.IntPtr programs);
}
