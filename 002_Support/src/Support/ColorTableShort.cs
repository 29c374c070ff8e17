/*
 * Matches ColorTableFloat, with the table passed as an Int16 array.
 */
namespace Support
{
	internal delegate void ColorTableShort(int target, int internalformat, int width, int format, int itype, System.Int16[] table);
}
