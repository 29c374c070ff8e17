/*
 * An int pname and a byte array rbparams; returns nothing.
 */
namespace Support
{
	internal delegate void SetByteParameterArray(int pname, byte[] rbparams);
}
