/*
 * Void delegate whose only argument is an int named func.
 */
namespace Support
{
	internal delegate void DepthFunc2(int func);
}
