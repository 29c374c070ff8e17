/*
 * The same types as GetAttribLocation, with the int named programObj here.
 */
namespace Support
{
	internal delegate int GetUniformLocation(int programObj, System.String name);
}
