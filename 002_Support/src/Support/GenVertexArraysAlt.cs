/*
 * Same signature as GenVertexArrays, declared as its own delegate type.
 */
namespace Support
{
	internal delegate void GenVertexArraysAlt(int n, System.Int32[] arrays);
}
