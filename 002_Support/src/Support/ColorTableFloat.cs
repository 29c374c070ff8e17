/*
 * Five int arguments, then a float array table; returns nothing.
 */
namespace Support
{
	internal delegate void ColorTableFloat(int target, int internalformat, int width, int format, int itype, System.Single[] table);
}
