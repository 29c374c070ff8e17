/*
 * Delegate taking one int and returning an int result.
 */
namespace Support
{
	internal delegate int CheckFramebufferStatus(int itype);
}
