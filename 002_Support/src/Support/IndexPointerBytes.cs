/*
 * The form of IndexPointer, with the data as a managed byte array.
 */
namespace Support
{
	internal delegate void IndexPointerBytes(int itype, System.Byte[] pointer);
}
