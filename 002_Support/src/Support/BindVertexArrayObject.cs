/*
 * Same one-int signature as BindVertexArray, yet not implicitly convertible to it.
 */
namespace Support
{
	internal delegate void BindVertexArrayObject(int array);
}
