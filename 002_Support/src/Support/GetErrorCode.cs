/*
 * Parameterless, like Finish, but it returns an int value.
 */
namespace Support
{
	internal delegate int GetErrorCode();
}
