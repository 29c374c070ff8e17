/*
 * The form of EdgeFlagPointer, with the flags as a managed byte array.
 */
namespace Support
{
	internal delegate void EdgeFlagPointerBytes(int stride, System.Byte[] pointer);
}
