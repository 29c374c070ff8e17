/*
 * The IntPtr is passed by ref, so the callee may overwrite it.
 */
namespace Support
{
	internal delegate void FeedbackPointer(int stride, ref System.IntPtr pointer, int ptrstride);
}
