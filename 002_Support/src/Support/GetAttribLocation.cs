/*
 * Takes an int program and a string name; returns an int.
 */
namespace Support
{
	internal delegate int GetAttribLocation(int program, System.String name);
}
