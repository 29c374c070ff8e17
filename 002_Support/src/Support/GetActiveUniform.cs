/*
 * The same parameter types and names as GetActiveAttrib, yet a separate type.
 */
namespace Support
{
	internal delegate void GetActiveUniform(int program, int index, int bufSize, ref int length, ref int size, ref int ritype, System.Text.StringBuilder name);
}
