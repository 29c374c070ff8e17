/*
 * Matches the types of GetActiveAttrib, but its parameters are named programObj and maxLength.
 */
namespace Support
{
	internal delegate void GetActiveAttribAlt(int programObj, int index, int maxLength, ref int length, ref int size, ref int ritype, System.Text.StringBuilder name);
}
