/*
 * Void delegate taking an int type and an unmanaged IntPtr pointer.
 */
namespace Support
{
	internal delegate void ColorPointer(int itype, System.IntPtr pointer);
}
