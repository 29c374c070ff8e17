/*
 * Same as ColorPointer, except the data is a managed byte array.
 */
namespace Support
{
	internal delegate void ColorPointerBytes(int itype, System.Byte[] pointer);
}
