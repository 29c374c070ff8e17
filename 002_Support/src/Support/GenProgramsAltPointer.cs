/*
 * The form of GenProgramsAlt, with the programs given as an IntPtr.
 */
namespace Support
{
	internal delegate void GenProgramsAltPointer(int n, System.IntPtr programs);
}
