/*
 * Void delegate taking one int id; BindVertexArrayObject has the same shape.
 */
namespace Support
{
	internal delegate void BindVertexArray(int id);
}
