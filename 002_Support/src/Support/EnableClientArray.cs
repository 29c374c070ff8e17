/*
 * Void delegate whose single argument is an int named array.
 */
namespace Support
{
	internal delegate void EnableClientArray(int array);
}
