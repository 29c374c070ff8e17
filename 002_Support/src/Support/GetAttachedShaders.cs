/*
 * count and obj are ref ints, so results come back through them.
 */
namespace Support
{
	internal delegate void GetAttachedShaders(int containerObj, int maxCount, ref int count, ref int obj);
}
