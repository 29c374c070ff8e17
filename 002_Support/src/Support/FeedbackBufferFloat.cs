/*
 * Int size and itype, then a managed float array buffer.
 */
namespace Support
{
	internal delegate void FeedbackBufferFloat(int size, int itype, float[] buffer);
}
