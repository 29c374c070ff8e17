/*
 * The form of FeedbackBufferFloat, with the buffer passed as an IntPtr.
 */
namespace Support
{
	internal delegate void FeedbackBufferPointer(int size, int itype, System.IntPtr buffer);
}
