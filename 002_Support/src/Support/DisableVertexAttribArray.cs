/*
 * The same one-int index signature as DisableIndexArray, but a distinct delegate type.
 */
namespace Support
{
	internal delegate void DisableVertexAttribArray(int index);
}
