/*
 * The form of DrawPixelsBytes, with the pixels passed as an IntPtr.
 */
namespace Support
{
	internal delegate void DrawPixelsPointer(int width, int height, int format, int itype, System.IntPtr pixels);
}
