/*
 * The form of GenVertexArrays, with the arrays given as an IntPtr.
 */
namespace Support
{
	internal delegate void GenVertexArraysPointer(int n, System.IntPtr arrays);
}
