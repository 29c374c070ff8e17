/*
 * Matches ColorTableFloat, with the table passed as an Int32 array.
 */
namespace Support
{
	internal delegate void ColorTableInt(int target, int internalformat, int width, int format, int itype, System.Int32[] table);
}
