/*
 * The form of GetColorTableBytes, with the table as an Int16 array.
 */
namespace Support
{
	internal delegate void GetColorTableShorts(int target, int format, int itype, System.Int16[] table);
}
