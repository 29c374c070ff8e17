/*
 * Target, format and itype ints, then a byte array table.
 */
namespace Support
{
	internal delegate void GetColorTableBytes(int target, int format, int itype, byte[] table);
}
