/*
 * The form of DeleteProgramsAlt, with the programs given as an IntPtr.
 */
namespace Support
{
	internal delegate void DeleteProgramsAltPointer(int n, System.IntPtr programs);
}
