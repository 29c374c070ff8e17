/*
 * The same three-int shape of mode, first and count as DrawArrays.
 */
namespace Support
{
	internal delegate void MultiDrawArrays(int mode, int first, int count);
}
