/*
 * Takes an int range and returns an int, unlike the uint of GenUintRange.
 */
namespace Support
{
	internal delegate int GenLists2(int range);
}
