/*
 * The form of GenVertexArraysAlt, with the arrays given as an IntPtr.
 */
namespace Support
{
	internal delegate void GenVertexArraysAltPointer(int n, System.IntPtr arrays);
}
