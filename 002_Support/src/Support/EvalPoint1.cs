/*
 * Void delegate taking a single int i.
 */
namespace Support
{
	internal delegate void EvalPoint1(int i);
}
