/*
 * Same signature as DrawArrays, declared as a separate delegate type.
 */
namespace Support
{
	internal delegate void DrawArraysAlt(int mode, int first, int count);
}
