/*
 * Matches ColorTableFloat, with the table passed as a raw IntPtr.
 */
namespace Support
{
	internal delegate void ColorTablePointer(int target, int internalformat, int width, int format, int itype, System.IntPtr table);
}
