/*
 * The same types and parameter names as GetActiveAttribAlt, but a distinct type.
 */
namespace Support
{
	internal delegate void GetActiveUniformAlt(int programObj, int index, int maxLength, ref int length, ref int size, ref int ritype, System.Text.StringBuilder name);
}
