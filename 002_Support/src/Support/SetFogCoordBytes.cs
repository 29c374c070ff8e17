/*
 * An int length and the data as a managed byte array.
 */
namespace Support
{
	internal delegate void SetFogCoordBytes(int length, System.Byte[] pointer);
}
