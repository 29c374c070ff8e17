/*
 * The same one-int index shape as DisableVertexAttribArray, with no result.
 */
namespace Support
{
	internal delegate void EnableVertexAttribArray(int index);
}
